// Stand-in for the Nop platform's message token provider interface (Nop.Services).
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Stores;

namespace Nop.Services.Messages;

public partial interface IMessageTokenProvider
{
    /// <summary>Store.Name, Store.URL and Store.Email (the e-mail account's address).</summary>
    Task AddStoreTokensAsync(IList<Token> tokens, Store store, EmailAccount emailAccount);

    /// <summary>Customer.Email, Customer.Username, Customer.FirstName, Customer.LastName and Customer.FullName.</summary>
    Task AddCustomerTokensAsync(IList<Token> tokens, Customer customer);

    /// <summary>The groups of tokens a template may use.</summary>
    IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate);
}
