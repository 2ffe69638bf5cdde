// Stand-in for the Nop platform's message template service: templates read from the MessageTemplate table (Nop.Services).
using Nop.Core.Domain.Messages;
using Nop.Data;

namespace Nop.Services.Messages;

/// <summary>
/// The stand-in platform keeps no store mappings, so every template serves every store and the
/// store identifier filters nothing.
/// </summary>
public partial class MessageTemplateService : IMessageTemplateService
{
    private readonly IRepository<MessageTemplate> _messageTemplateRepository;

    public MessageTemplateService(IRepository<MessageTemplate> messageTemplateRepository)
    {
        _messageTemplateRepository = messageTemplateRepository;
    }

    public virtual async Task<IList<MessageTemplate>> GetMessageTemplatesByNameAsync(string messageTemplateName, int? storeId = null)
    {
        if (string.IsNullOrWhiteSpace(messageTemplateName))
            throw new ArgumentException("The message template name is empty.", nameof(messageTemplateName));

        return await _messageTemplateRepository.GetAllAsync(query => query
            .Where(messageTemplate => messageTemplate.Name == messageTemplateName)
            .OrderBy(messageTemplate => messageTemplate.Id));
    }
}
