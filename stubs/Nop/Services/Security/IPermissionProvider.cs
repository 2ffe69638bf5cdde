// Stand-in for the Nop platform's permission provider interface (Nop.Services).
using Nop.Core.Domain.Security;

namespace Nop.Services.Security;

public partial interface IPermissionProvider
{
    IEnumerable<PermissionRecord> GetPermissions();

    HashSet<(string systemRoleName, PermissionRecord[] permissions)> GetDefaultPermissions();
}
