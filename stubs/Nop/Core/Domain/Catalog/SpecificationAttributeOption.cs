// Stand-in for the Nop platform's SpecificationAttributeOption entity (Nop.Core).
namespace Nop.Core.Domain.Catalog;

public partial class SpecificationAttributeOption : BaseEntity
{
    public int SpecificationAttributeId { get; set; }
    public string Name { get; set; }
    public int DisplayOrder { get; set; }
}
