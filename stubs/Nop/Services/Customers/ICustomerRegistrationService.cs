// Stand-in for the Nop platform's customer registration service interface (Nop.Services).
namespace Nop.Services.Customers;

public partial interface ICustomerRegistrationService
{
    Task<ChangePasswordResult> ChangePasswordAsync(ChangePasswordRequest request);
}
