// Stand-in for the Nop platform's address service, over the address table (Nop.Services).
using Nop.Core.Domain.Common;
using Nop.Data;

namespace Nop.Services.Common;

public partial class AddressService : IAddressService
{
    private readonly IRepository<Address> _addressRepository;

    public AddressService(IRepository<Address> addressRepository)
    {
        _addressRepository = addressRepository;
    }

    public virtual async Task DeleteAddressAsync(Address address)
    {
        ArgumentNullException.ThrowIfNull(address);
        await _addressRepository.DeleteAsync(address);
    }

    public virtual async Task<Address> GetAddressByIdAsync(int addressId)
    {
        return addressId > 0 ? await _addressRepository.GetByIdAsync(addressId) : null;
    }

    public virtual async Task InsertAddressAsync(Address address)
    {
        ArgumentNullException.ThrowIfNull(address);

        if (address.CreatedOnUtc == default)
            address.CreatedOnUtc = DateTime.UtcNow;
        // 0 means "none chosen" in the forms; the columns hold null for that.
        if (address.CountryId == 0)
            address.CountryId = null;
        if (address.StateProvinceId == 0)
            address.StateProvinceId = null;

        await _addressRepository.InsertAsync(address);
    }
}
