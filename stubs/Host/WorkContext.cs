// Stand-in for the Nop platform's work context: the signed-in customer comes from the sign-in stand-in's cookie.
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Data;

namespace Nop.Host;

/// <summary>
/// The current customer is the one whose GUID the sign-in cookie holds; nobody signed in is an
/// unsaved guest.
/// </summary>
public class WorkContext : IWorkContext
{
    #region Fields

    public const string CustomerCookieName = ".Nop.Host.Customer";

    private readonly IHttpContextAccessor _httpContextAccessor;
    private readonly IRepository<Customer> _customerRepository;
    private Customer _cachedCustomer;

    #endregion

    #region Ctor

    public WorkContext(IHttpContextAccessor httpContextAccessor, IRepository<Customer> customerRepository)
    {
        _httpContextAccessor = httpContextAccessor;
        _customerRepository = customerRepository;
    }

    #endregion

    #region Methods

    public async Task<Customer> GetCurrentCustomerAsync()
    {
        if (_cachedCustomer != null)
            return _cachedCustomer;

        var cookie = _httpContextAccessor.HttpContext?.Request.Cookies[CustomerCookieName];
        if (Guid.TryParse(cookie, out var customerGuid))
            _cachedCustomer = await _customerRepository.Table
                .FirstOrDefaultAsync(c => c.CustomerGuid == customerGuid && c.Active && !c.Deleted);

        return _cachedCustomer ??= new Customer { CustomerGuid = Guid.Empty, Active = true, CreatedOnUtc = DateTime.UtcNow };
    }

    #endregion
}
