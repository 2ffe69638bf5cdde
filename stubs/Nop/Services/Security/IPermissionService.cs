// Stand-in for the Nop platform's permission service interface (Nop.Services).
using Nop.Core.Domain.Security;

namespace Nop.Services.Security;

public partial interface IPermissionService
{
    /// <summary>Whether the signed-in customer's roles are granted the permission.</summary>
    Task<bool> AuthorizeAsync(PermissionRecord permission);

    /// <summary>Stores the provider's permission records not stored yet, with their default role mappings (for a plug-in's install).</summary>
    Task InstallPermissionsAsync(IPermissionProvider permissionProvider);

    /// <summary>Removes the provider's permission records and their role mappings (for a plug-in's uninstall).</summary>
    Task UninstallPermissionsAsync(IPermissionProvider permissionProvider);
}
