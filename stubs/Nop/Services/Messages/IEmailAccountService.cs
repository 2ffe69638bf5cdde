// Stand-in for the Nop platform's e-mail account service interface (Nop.Services).
using Nop.Core.Domain.Messages;

namespace Nop.Services.Messages;

public partial interface IEmailAccountService
{
    /// <summary>The account, or null where there is none with that identifier.</summary>
    Task<EmailAccount> GetEmailAccountByIdAsync(int emailAccountId);

    /// <summary>All accounts, by Id.</summary>
    Task<IList<EmailAccount>> GetAllEmailAccountsAsync();
}
