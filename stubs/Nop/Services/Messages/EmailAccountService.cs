// Stand-in for the Nop platform's e-mail account service: accounts read from the EmailAccount table (Nop.Services).
using Nop.Core.Domain.Messages;
using Nop.Data;

namespace Nop.Services.Messages;

public partial class EmailAccountService : IEmailAccountService
{
    private readonly IRepository<EmailAccount> _emailAccountRepository;

    public EmailAccountService(IRepository<EmailAccount> emailAccountRepository)
    {
        _emailAccountRepository = emailAccountRepository;
    }

    public virtual async Task<EmailAccount> GetEmailAccountByIdAsync(int emailAccountId)
    {
        // Each call reads the table here, where the Nop platform serves this lookup from its
        // cache.
        return await _emailAccountRepository.GetByIdAsync(emailAccountId);
    }

    public virtual async Task<IList<EmailAccount>> GetAllEmailAccountsAsync()
    {
        return await _emailAccountRepository.GetAllAsync(query => query.OrderBy(emailAccount => emailAccount.Id));
    }
}
