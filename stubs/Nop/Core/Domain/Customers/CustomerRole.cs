// Stand-in for the Nop platform's CustomerRole entity (Nop.Core).
namespace Nop.Core.Domain.Customers;

public partial class CustomerRole : BaseEntity
{
    public string Name { get; set; }
    public string SystemName { get; set; }
    public bool Active { get; set; }
    public bool IsSystemRole { get; set; }
}
