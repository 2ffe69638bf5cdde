// Stand-in for the Nop platform's workflow message service: a template becomes a QueuedEmail row; nothing is sent by SMTP (Nop.Services).
using Nop.Core.Domain.Messages;
using Nop.Data;
using Nop.Services.Localization;

namespace Nop.Services.Messages;

public partial class WorkflowMessageService : IWorkflowMessageService
{
    /// <summary>The platform's QueuedEmailPriority.High.</summary>
    private const int HIGH_PRIORITY_ID = 5;

    /// <summary>The length of the platform's QueuedEmail name columns.</summary>
    private const int NAME_MAX_LENGTH = 300;

    private readonly ILocalizationService _localizationService;
    private readonly IRepository<QueuedEmail> _queuedEmailRepository;
    private readonly ITokenizer _tokenizer;

    public WorkflowMessageService(ILocalizationService localizationService,
        IRepository<QueuedEmail> queuedEmailRepository,
        ITokenizer tokenizer)
    {
        _localizationService = localizationService;
        _queuedEmailRepository = queuedEmailRepository;
        _tokenizer = tokenizer;
    }

    /// <remarks>
    /// The subject, body and Bcc are the template's, localized into the given language where a
    /// translation is stored. Token values are HTML-encoded in the body, not in the subject.
    /// </remarks>
    public virtual async Task<int> SendNotificationAsync(MessageTemplate messageTemplate,
        EmailAccount emailAccount, int languageId, IList<Token> tokens,
        string toEmailAddress, string toName,
        string attachmentFilePath = null, string attachmentFileName = null,
        string replyToEmailAddress = null, string replyToName = null,
        string fromEmail = null, string fromName = null, string subject = null)
    {
        ArgumentNullException.ThrowIfNull(messageTemplate);
        ArgumentNullException.ThrowIfNull(emailAccount);

        if (!messageTemplate.IsActive)
            return 0;

        var bcc = await _localizationService.GetLocalizedAsync(messageTemplate, mt => mt.BccEmailAddresses, languageId);
        if (string.IsNullOrEmpty(subject))
            subject = await _localizationService.GetLocalizedAsync(messageTemplate, mt => mt.Subject, languageId);
        var body = await _localizationService.GetLocalizedAsync(messageTemplate, mt => mt.Body, languageId);

        tokens ??= new List<Token>();
        var queuedEmail = new QueuedEmail
        {
            PriorityId = HIGH_PRIORITY_ID,
            From = !string.IsNullOrEmpty(fromEmail) ? fromEmail : emailAccount.Email,
            FromName = !string.IsNullOrEmpty(fromName) ? fromName : emailAccount.DisplayName,
            To = toEmailAddress,
            ToName = toName?.Length > NAME_MAX_LENGTH ? toName[..NAME_MAX_LENGTH] : toName,
            ReplyTo = replyToEmailAddress,
            ReplyToName = replyToName,
            CC = string.Empty,
            Bcc = bcc,
            Subject = _tokenizer.Replace(subject, tokens, false),
            Body = _tokenizer.Replace(body, tokens, true),
            AttachmentFilePath = attachmentFilePath,
            AttachmentFileName = attachmentFileName,
            AttachedDownloadId = messageTemplate.AttachedDownloadId,
            CreatedOnUtc = DateTime.UtcNow,
            SentTries = 0,
            SentOnUtc = null,
            EmailAccountId = emailAccount.Id
        };

        await _queuedEmailRepository.InsertAsync(queuedEmail);

        return queuedEmail.Id;
    }
}
