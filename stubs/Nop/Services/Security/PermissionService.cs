// Stand-in for the Nop platform's permission service: permission records granted to customer roles (Nop.Services).
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Data;

namespace Nop.Services.Security;

/// <summary>
/// A customer holds a permission when one of the customer's active roles is mapped to a
/// permission record with the permission's system name.
/// </summary>
public partial class PermissionService : IPermissionService
{
    private readonly IRepository<CustomerCustomerRoleMapping> _customerCustomerRoleMappingRepository;
    private readonly IRepository<CustomerRole> _customerRoleRepository;
    private readonly IRepository<PermissionRecord> _permissionRecordRepository;
    private readonly IRepository<PermissionRecordCustomerRoleMapping> _permissionRecordCustomerRoleMappingRepository;
    private readonly IWorkContext _workContext;

    public PermissionService(IRepository<CustomerCustomerRoleMapping> customerCustomerRoleMappingRepository,
        IRepository<CustomerRole> customerRoleRepository,
        IRepository<PermissionRecord> permissionRecordRepository,
        IRepository<PermissionRecordCustomerRoleMapping> permissionRecordCustomerRoleMappingRepository,
        IWorkContext workContext)
    {
        _customerCustomerRoleMappingRepository = customerCustomerRoleMappingRepository;
        _customerRoleRepository = customerRoleRepository;
        _permissionRecordRepository = permissionRecordRepository;
        _permissionRecordCustomerRoleMappingRepository = permissionRecordCustomerRoleMappingRepository;
        _workContext = workContext;
    }

    public virtual async Task<bool> AuthorizeAsync(PermissionRecord permission)
    {
        if (string.IsNullOrEmpty(permission?.SystemName))
            return false;

        var customer = await _workContext.GetCurrentCustomerAsync();
        if (customer == null)
            return false;

        var systemName = permission.SystemName;
        var customerId = customer.Id;
        // This stub queries the tables on every call, while the platform caches the answer for
        // each role.
        var granted = await (from pr in _permissionRecordRepository.Table
                             join prm in _permissionRecordCustomerRoleMappingRepository.Table on pr.Id equals prm.PermissionRecordId
                             join ccrm in _customerCustomerRoleMappingRepository.Table on prm.CustomerRoleId equals ccrm.CustomerRoleId
                             join cr in _customerRoleRepository.Table on ccrm.CustomerRoleId equals cr.Id
                             where pr.SystemName == systemName && ccrm.CustomerId == customerId && cr.Active
                             select pr.Id).FirstOrDefaultAsync();
        return granted != 0;
    }

    public virtual async Task InstallPermissionsAsync(IPermissionProvider permissionProvider)
    {
        ArgumentNullException.ThrowIfNull(permissionProvider);
        var defaultPermissions = permissionProvider.GetDefaultPermissions();

        foreach (var permission in permissionProvider.GetPermissions())
        {
            var systemName = permission.SystemName;
            if (await _permissionRecordRepository.Table.Where(pr => pr.SystemName == systemName).FirstOrDefaultAsync() != null)
                continue;

            // This stub stores only the record and its role mappings, while the platform also
            // saves a localized name for each permission on install and deletes it on uninstall.
            var record = new PermissionRecord { Name = permission.Name, SystemName = permission.SystemName, Category = permission.Category };
            await _permissionRecordRepository.InsertAsync(record);

            foreach (var (systemRoleName, permissions) in defaultPermissions)
            {
                if (!permissions.Any(p => p.SystemName == record.SystemName))
                    continue;

                var role = await _customerRoleRepository.Table.Where(cr => cr.SystemName == systemRoleName).FirstOrDefaultAsync();
                if (role == null)
                {
                    role = new CustomerRole { Name = systemRoleName, SystemName = systemRoleName, Active = true };
                    await _customerRoleRepository.InsertAsync(role);
                }

                await _permissionRecordCustomerRoleMappingRepository.InsertAsync(
                    new PermissionRecordCustomerRoleMapping { PermissionRecordId = record.Id, CustomerRoleId = role.Id });
            }
        }
    }

    public virtual async Task UninstallPermissionsAsync(IPermissionProvider permissionProvider)
    {
        ArgumentNullException.ThrowIfNull(permissionProvider);

        foreach (var permission in permissionProvider.GetPermissions())
        {
            var systemName = permission.SystemName;
            var records = await _permissionRecordRepository.Table.Where(pr => pr.SystemName == systemName).ToListAsync();
            foreach (var record in records)
            {
                var recordId = record.Id;
                var mappings = await _permissionRecordCustomerRoleMappingRepository.Table.Where(m => m.PermissionRecordId == recordId).ToListAsync();
                if (mappings.Any())
                    await _permissionRecordCustomerRoleMappingRepository.DeleteAsync(mappings);
                await _permissionRecordRepository.DeleteAsync(record);
            }
        }
    }
}
