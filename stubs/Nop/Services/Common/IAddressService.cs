// Stand-in for the Nop platform's address service interface (Nop.Services).
using Nop.Core.Domain.Common;

namespace Nop.Services.Common;

public partial interface IAddressService
{
    Task DeleteAddressAsync(Address address);

    Task<Address> GetAddressByIdAsync(int addressId);

    Task InsertAddressAsync(Address address);
}
