// Stand-in for the Nop platform's standard permission provider; only the record the plug-in names (Nop.Services).
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;

namespace Nop.Services.Security;

public partial class StandardPermissionProvider : IPermissionProvider
{
    public static readonly PermissionRecord ManageAcl = new() { Name = "Admin area. Manage ACL", SystemName = "ManageACL", Category = "Configuration" };

    /// <summary>
    /// Only ManageAcl here; the platform's provider returns all its standard permissions.
    /// </summary>
    public virtual IEnumerable<PermissionRecord> GetPermissions()
    {
        return new[] { ManageAcl };
    }

    public virtual HashSet<(string systemRoleName, PermissionRecord[] permissions)> GetDefaultPermissions()
    {
        return new HashSet<(string, PermissionRecord[])>
        {
            (NopCustomerDefaults.AdministratorsRoleName, new[] { ManageAcl })
        };
    }
}
