// Stand-in for the Nop platform's Setting entity, a stored setting value (Nop.Core).
namespace Nop.Core.Domain.Configuration;

public partial class Setting : BaseEntity
{
    public string Name { get; set; }
    public string Value { get; set; }
    public int StoreId { get; set; }
}
