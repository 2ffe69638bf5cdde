/*
 * Extension methods on nopCommerce's ICustomerService report whether a customer holds one of the
 * plugin's roles, each named by a constant in IxtetiaDefaults. Every role check passes
 * onlyActiveCustomerRoles: true, so an assigned but deactivated role does not count.
 * IsAdminOrInOwnerGroupAsync chains two checks; the others wrap a single role lookup and return
 * its answer unchanged.
 */
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia;

namespace Nop.Plugin.FenriNia.Ixtetia.Extenstions
{
    public static class CustomerServiceExt
    {
        /// <summary>
        /// Returns true when the customer is in the active owner role or is an active
        /// administrator; either condition alone suffices.
        /// </summary>
        public static async Task<bool> IsAdminOrInOwnerGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            var result = await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.OwnerRoleName, onlyActiveCustomerRoles: true);
            if (!result)
            {
                // Reached only when the owner check failed, so an owner never triggers the admin
                // query; the result is owner OR active admin.
                result = await customerService.IsAdminAsync(customer, onlyActiveAdminRoles: true);
            }
            return result;
        }

        /// <summary>
        /// Same owner-role test as the first step of IsAdminOrInOwnerGroupAsync, but administrators
        /// are not accepted here.
        /// </summary>
        public static async Task<bool> IsInOwnerGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.OwnerRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInMaintenanceGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.MaintenanceRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInInstallaionsGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.InstallaionsRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInInstallCustomersGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.InstallCustomersRoleName, onlyActiveCustomerRoles: true);
        }

        /// <summary>
        /// Tests MaintenanceCustomersRoleName, a separate role from MaintenanceRoleName, so a
        /// customer may pass one check and fail the other.
        /// </summary>
        public static async Task<bool> IsInMaintenanceCustomersGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.MaintenanceCustomersRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInPurchaesesGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.PurchaesesRoleName, onlyActiveCustomerRoles: true);
        }
        /// <summary>
        /// CustomerSupportRoleName and SupportRoleName are checked by two separate methods;
        /// membership in one does not imply the other.
        /// </summary>
        public static async Task<bool> IsInCustomerSupportGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.CustomerSupportRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInSupportGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.SupportRoleName, onlyActiveCustomerRoles: true);
        }

        public static async Task<bool> IsInContractsGroupAsync(this Nop.Services.Customers.ICustomerService customerService, Customer? customer)
        {
            return await customerService.IsInCustomerRoleAsync(customer, IxtetiaDefaults.ContractsRoleName, onlyActiveCustomerRoles: true);
        }
    }
}
