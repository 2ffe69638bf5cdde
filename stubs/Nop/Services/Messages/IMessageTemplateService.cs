// Stand-in for the Nop platform's message template service interface: finding templates by name (Nop.Services).
using Nop.Core.Domain.Messages;

namespace Nop.Services.Messages;

public partial interface IMessageTemplateService
{
    /// <summary>The templates of that name, by Id; active and inactive alike (the caller filters on IsActive).</summary>
    Task<IList<MessageTemplate>> GetMessageTemplatesByNameAsync(string messageTemplateName, int? storeId = null);
}
