// Stand-in for the Nop platform's CustomerAddressMapping entity (Nop.Core).
namespace Nop.Core.Domain.Customers;

public partial class CustomerAddressMapping : BaseEntity
{
    public int CustomerId { get; set; }
    public int AddressId { get; set; }
}
