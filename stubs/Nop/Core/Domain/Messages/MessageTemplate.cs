// Stand-in for the Nop platform's MessageTemplate entity (Nop.Core).
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Stores;

namespace Nop.Core.Domain.Messages;

public partial class MessageTemplate : BaseEntity, ILocalizedEntity, IStoreMappingSupported
{
    /// <summary>
    /// nopCommerce's MessageTemplate also has send-delay fields; this stub has none.
    /// </summary>
    public string Name { get; set; }
    public string BccEmailAddresses { get; set; }
    public string Subject { get; set; }
    public string Body { get; set; }
    public bool IsActive { get; set; }
    public int AttachedDownloadId { get; set; }
    public int EmailAccountId { get; set; }
    public bool LimitedToStores { get; set; }
}
