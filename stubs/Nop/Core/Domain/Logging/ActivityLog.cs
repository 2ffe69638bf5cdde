// Stand-in for the Nop platform's ActivityLog entity (Nop.Core).
namespace Nop.Core.Domain.Logging;

public partial class ActivityLog : BaseEntity
{
    public int ActivityLogTypeId { get; set; }
    public string SystemKeyword { get; set; }
    public int? EntityId { get; set; }
    public string EntityName { get; set; }
    public int CustomerId { get; set; }
    public string Comment { get; set; }
    public DateTime CreatedOnUtc { get; set; }
    public string IpAddress { get; set; }
}
