// Stand-in for the Nop platform's customer service, over the customer, role, password, address and generic attribute tables (Nop.Services).
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;

namespace Nop.Services.Customers;

public partial class CustomerService : ICustomerService
{
    private readonly IRepository<Address> _addressRepository;
    private readonly IRepository<Customer> _customerRepository;
    private readonly IRepository<CustomerAddressMapping> _customerAddressMappingRepository;
    private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
    private readonly IRepository<CustomerPassword> _customerPasswordRepository;
    private readonly IRepository<CustomerRole> _customerRoleRepository;
    private readonly IRepository<GenericAttribute> _genericAttributeRepository;

    public CustomerService(IRepository<Address> addressRepository,
        IRepository<Customer> customerRepository,
        IRepository<CustomerAddressMapping> customerAddressMappingRepository,
        IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
        IRepository<CustomerPassword> customerPasswordRepository,
        IRepository<CustomerRole> customerRoleRepository,
        IRepository<GenericAttribute> genericAttributeRepository)
    {
        _addressRepository = addressRepository;
        _customerRepository = customerRepository;
        _customerAddressMappingRepository = customerAddressMappingRepository;
        _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
        _customerPasswordRepository = customerPasswordRepository;
        _customerRoleRepository = customerRoleRepository;
        _genericAttributeRepository = genericAttributeRepository;
    }

    #region Customers

    public virtual async Task InsertCustomerAsync(Customer customer)
    {
        ArgumentNullException.ThrowIfNull(customer);
        await _customerRepository.InsertAsync(customer);
    }

    public virtual async Task UpdateCustomerAsync(Customer customer)
    {
        ArgumentNullException.ThrowIfNull(customer);
        await _customerRepository.UpdateAsync(customer);
    }

    /// <summary>Marks the customer deleted; the row stays, as in the platform.</summary>
    public virtual async Task DeleteCustomerAsync(Customer customer)
    {
        ArgumentNullException.ThrowIfNull(customer);
        // This throws InvalidOperationException, while the platform throws its NopException, so
        // code that catches NopException will not catch it here.
        if (customer.IsSystemAccount)
            throw new InvalidOperationException($"System customer account ({customer.SystemName}) could not be deleted");

        // Only the flag is set, while the platform can also add a suffix to a deleted customer's
        // email and username when a customer setting asks for it.
        customer.Deleted = true;
        await _customerRepository.UpdateAsync(customer);
    }

    public virtual async Task<Customer> GetCustomerByIdAsync(int customerId)
    {
        return customerId > 0 ? await _customerRepository.GetByIdAsync(customerId) : null;
    }

    public virtual async Task<Customer> GetCustomerByEmailAsync(string email)
    {
        if (string.IsNullOrWhiteSpace(email))
            return null;

        return await _customerRepository.Table
            .Where(c => c.Email == email)
            .OrderBy(c => c.Id)
            .FirstOrDefaultAsync();
    }

    /// <summary>First and last name from the customer's generic attributes, joined by a space.</summary>
    public virtual async Task<string> GetCustomerFullNameAsync(Customer customer)
    {
        ArgumentNullException.ThrowIfNull(customer);

        var keyGroup = nameof(Customer);
        var names = await _genericAttributeRepository.Table
            .Where(ga => ga.EntityId == customer.Id && ga.KeyGroup == keyGroup && ga.StoreId == 0 &&
                (ga.Key == NopCustomerDefaults.FirstNameAttribute || ga.Key == NopCustomerDefaults.LastNameAttribute))
            .ToListAsync();

        var firstName = names.FirstOrDefault(ga => ga.Key.Equals(NopCustomerDefaults.FirstNameAttribute, StringComparison.InvariantCultureIgnoreCase))?.Value;
        var lastName = names.FirstOrDefault(ga => ga.Key.Equals(NopCustomerDefaults.LastNameAttribute, StringComparison.InvariantCultureIgnoreCase))?.Value;

        return string.Join(" ", new[] { firstName, lastName }.Where(n => !string.IsNullOrWhiteSpace(n))).Trim();
    }

    #endregion

    #region Roles

    public virtual async Task<IList<CustomerRole>> GetAllCustomerRolesAsync(bool showHidden = false)
    {
        return await _customerRoleRepository.Table
            .Where(cr => showHidden || cr.Active)
            .OrderBy(cr => cr.Name).ThenBy(cr => cr.Id)
            .ToListAsync();
    }

    public virtual async Task<CustomerRole> GetCustomerRoleBySystemNameAsync(string systemName)
    {
        if (string.IsNullOrWhiteSpace(systemName))
            return null;

        return await _customerRoleRepository.Table
            .Where(cr => cr.SystemName == systemName)
            .OrderBy(cr => cr.Id)
            .FirstOrDefaultAsync();
    }

    public virtual async Task<IList<CustomerRole>> GetCustomerRolesAsync(Customer customer, bool showHidden = false)
    {
        ArgumentNullException.ThrowIfNull(customer);

        return await (from cr in _customerRoleRepository.Table
                      join m in _customerCustomerRoleMappingRepository.Table on cr.Id equals m.CustomerRoleId
                      where m.CustomerId == customer.Id && (showHidden || cr.Active)
                      orderby cr.Name, cr.Id
                      select cr).ToListAsync();
    }

    public virtual async Task AddCustomerRoleMappingAsync(CustomerCustomerRoleMapping roleMapping)
    {
        ArgumentNullException.ThrowIfNull(roleMapping);
        await _customerCustomerRoleMappingRepository.InsertAsync(roleMapping);
    }

    public virtual async Task RemoveCustomerRoleMappingAsync(Customer customer, CustomerRole role)
    {
        ArgumentNullException.ThrowIfNull(customer);
        ArgumentNullException.ThrowIfNull(role);

        var mappings = await _customerCustomerRoleMappingRepository.Table
            .Where(m => m.CustomerId == customer.Id && m.CustomerRoleId == role.Id)
            .ToListAsync();
        if (mappings.Any())
            await _customerCustomerRoleMappingRepository.DeleteAsync(mappings);
    }

    public virtual async Task<bool> IsInCustomerRoleAsync(Customer customer, string customerRoleSystemName, bool onlyActiveCustomerRoles = true)
    {
        ArgumentNullException.ThrowIfNull(customer);
        if (string.IsNullOrEmpty(customerRoleSystemName))
            throw new ArgumentNullException(nameof(customerRoleSystemName));

        var roles = await GetCustomerRolesAsync(customer, !onlyActiveCustomerRoles);
        return roles.Any(cr => cr.SystemName == customerRoleSystemName);
    }

    public virtual Task<bool> IsAdminAsync(Customer customer, bool onlyActiveAdminRoles = true) =>
        IsInCustomerRoleAsync(customer, NopCustomerDefaults.AdministratorsRoleName, onlyActiveAdminRoles);

    public virtual Task<bool> IsRegisteredAsync(Customer customer, bool onlyActiveCustomerRoles = true) =>
        IsInCustomerRoleAsync(customer, NopCustomerDefaults.RegisteredRoleName, onlyActiveCustomerRoles);

    #endregion

    #region Passwords

    /// <summary>The passwords, newest first.</summary>
    public virtual async Task<IList<CustomerPassword>> GetCustomerPasswordsAsync(int? customerId = null, PasswordFormat? passwordFormat = null, int? passwordsToReturn = null)
    {
        var query = _customerPasswordRepository.Table;
        if (customerId.HasValue)
            query = query.Where(p => p.CustomerId == customerId.Value);
        if (passwordFormat.HasValue)
        {
            var formatId = (int)passwordFormat.Value;
            query = query.Where(p => p.PasswordFormatId == formatId);
        }

        query = query.OrderByDescending(p => p.CreatedOnUtc).ThenByDescending(p => p.Id);
        if (passwordsToReturn.HasValue)
            query = query.Take(passwordsToReturn.Value);

        return await query.ToListAsync();
    }

    public virtual async Task InsertCustomerPasswordAsync(CustomerPassword customerPassword)
    {
        ArgumentNullException.ThrowIfNull(customerPassword);
        await _customerPasswordRepository.InsertAsync(customerPassword);
    }

    #endregion

    #region Addresses

    public virtual async Task<IList<Address>> GetAddressesByCustomerIdAsync(int customerId)
    {
        return await (from a in _addressRepository.Table
                      join m in _customerAddressMappingRepository.Table on a.Id equals m.AddressId
                      where m.CustomerId == customerId
                      orderby a.Id
                      select a).ToListAsync();
    }

    public virtual async Task InsertCustomerAddressAsync(Customer customer, Address address)
    {
        ArgumentNullException.ThrowIfNull(customer);
        ArgumentNullException.ThrowIfNull(address);

        var exists = await _customerAddressMappingRepository.Table
            .Where(m => m.CustomerId == customer.Id && m.AddressId == address.Id)
            .FirstOrDefaultAsync();
        if (exists != null)
            return;

        await _customerAddressMappingRepository.InsertAsync(new CustomerAddressMapping { CustomerId = customer.Id, AddressId = address.Id });
    }

    public virtual async Task RemoveCustomerAddressAsync(Customer customer, Address address)
    {
        ArgumentNullException.ThrowIfNull(customer);
        ArgumentNullException.ThrowIfNull(address);

        var mappings = await _customerAddressMappingRepository.Table
            .Where(m => m.CustomerId == customer.Id && m.AddressId == address.Id)
            .ToListAsync();
        // The customer's billing and shipping address ids are left as they are, while the platform
        // clears either one that points at the removed address, so here they can still name an
        // address that is no longer mapped to the customer.
        if (mappings.Any())
            await _customerAddressMappingRepository.DeleteAsync(mappings);
    }

    #endregion
}
