// Stand-in for the Nop platform's PermissionRecord entity (Nop.Core).
namespace Nop.Core.Domain.Security;

public partial class PermissionRecord : BaseEntity
{
    public string Name { get; set; }
    public string SystemName { get; set; }
    public string Category { get; set; }
}
