/*
 * Holds extra details for a customer in the admin area. These are contact numbers, employee and
 * company flags, a department, and a manager reference. AvailableManagers supplies the options
 * from which EmployeeManagerId is picked.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevCustomerExtentionModel : BaseNopEntityModel
    {
        /// <summary>
        /// Starts AvailableManagers as an empty list so a view can render the manager options
        /// without a null check.
        /// </summary>
        public ElevCustomerExtentionModel()
        {
            AvailableManagers = new List<SelectListItem>();
        }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract.CustomerIdentity")]
        public int CustomerID { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.CustomerMobile")]
        public string CustomerMobile { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.CustomerLandLine")]
        public string CustomerLandLine { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.EmployeeID")]
        public int EmployeeID { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.IsEmployee")]
        public bool IsEmployee { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.IsCompany")]
        public bool IsCompany { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract.DepartmentID")]
        public int DepartmentId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerExtension.EmployeeManagerId")]
        public int EmployeeManagerId { get; set; }
        public IList<SelectListItem> AvailableManagers { get; set; }
    }
}
