// Stand-in for the Nop platform's customer service interface (Nop.Services).
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;

namespace Nop.Services.Customers;

public partial interface ICustomerService
{
    Task InsertCustomerAsync(Customer customer);

    Task UpdateCustomerAsync(Customer customer);

    Task DeleteCustomerAsync(Customer customer);

    Task<Customer> GetCustomerByIdAsync(int customerId);

    Task<Customer> GetCustomerByEmailAsync(string email);

    Task<string> GetCustomerFullNameAsync(Customer customer);

    Task<IList<CustomerRole>> GetAllCustomerRolesAsync(bool showHidden = false);

    Task<CustomerRole> GetCustomerRoleBySystemNameAsync(string systemName);

    Task<IList<CustomerRole>> GetCustomerRolesAsync(Customer customer, bool showHidden = false);

    Task AddCustomerRoleMappingAsync(CustomerCustomerRoleMapping roleMapping);

    Task RemoveCustomerRoleMappingAsync(Customer customer, CustomerRole role);

    Task<bool> IsInCustomerRoleAsync(Customer customer, string customerRoleSystemName, bool onlyActiveCustomerRoles = true);

    Task<bool> IsAdminAsync(Customer customer, bool onlyActiveAdminRoles = true);

    Task<bool> IsRegisteredAsync(Customer customer, bool onlyActiveCustomerRoles = true);

    Task<IList<CustomerPassword>> GetCustomerPasswordsAsync(int? customerId = null, PasswordFormat? passwordFormat = null, int? passwordsToReturn = null);

    Task InsertCustomerPasswordAsync(CustomerPassword customerPassword);

    Task<IList<Address>> GetAddressesByCustomerIdAsync(int customerId);

    Task InsertCustomerAddressAsync(Customer customer, Address address);

    Task RemoveCustomerAddressAsync(Customer customer, Address address);
}
