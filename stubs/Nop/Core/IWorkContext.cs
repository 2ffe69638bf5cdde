// Stand-in for the Nop platform's IWorkContext, the signed-in customer (Nop.Core).
using Nop.Core.Domain.Customers;

namespace Nop.Core;

public interface IWorkContext
{
    Task<Customer> GetCurrentCustomerAsync();
}
