// Stand-in for the Nop platform's workflow message service interface: queuing an e-mail from a template (Nop.Services).
using Nop.Core.Domain.Messages;

namespace Nop.Services.Messages;

public partial interface IWorkflowMessageService
{
    /// <summary>
    /// Queues the template's e-mail, tokens replaced in its subject and body, and returns the
    /// queued e-mail's identifier (0 when the template is inactive and nothing is queued).
    /// </summary>
    Task<int> SendNotificationAsync(MessageTemplate messageTemplate,
        EmailAccount emailAccount, int languageId, IList<Token> tokens,
        string toEmailAddress, string toName,
        string attachmentFilePath = null, string attachmentFileName = null,
        string replyToEmailAddress = null, string replyToName = null,
        string fromEmail = null, string fromName = null, string subject = null);
}
