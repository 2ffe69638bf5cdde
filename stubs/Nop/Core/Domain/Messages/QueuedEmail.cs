// Stand-in for the Nop platform's QueuedEmail entity, an e-mail waiting to be sent (Nop.Core).
namespace Nop.Core.Domain.Messages;

public partial class QueuedEmail : BaseEntity
{
    /// <summary>
    /// Unlike nopCommerce's QueuedEmail, this stub has no Priority enum property over PriorityId;
    /// only the raw number is kept.
    /// </summary>
    public int PriorityId { get; set; }
    public string From { get; set; }
    public string FromName { get; set; }
    public string To { get; set; }
    public string ToName { get; set; }
    public string ReplyTo { get; set; }
    public string ReplyToName { get; set; }
    public string CC { get; set; }
    public string Bcc { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public string AttachmentFilePath { get; set; }
    public string AttachmentFileName { get; set; }
    public int AttachedDownloadId { get; set; }
    public DateTime CreatedOnUtc { get; set; }
    public DateTime? DontSendBeforeDateUtc { get; set; }
    public int SentTries { get; set; }
    public DateTime? SentOnUtc { get; set; }
    public int EmailAccountId { get; set; }
}
