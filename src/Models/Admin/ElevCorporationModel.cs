/*
 * Carries a corporation record between the admin views and the server. It holds the corporation's
 * registration and contact fields, the ids of the chosen customer and address with text for
 * showing them, and dropdown option lists. Per-language copies of the name and description sit in
 * Locales, one ElevCorporationLocalizedModel per language.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevCorporationModel : BaseNopEntityModel, ILocalizedModel<ElevCorporationLocalizedModel>
    {
        /// <summary>
        /// Starts every list empty rather than null, so a view can enumerate locales and dropdown
        /// options before anything fills them.
        /// </summary>
        public ElevCorporationModel()
        {
            Locales = new List<ElevCorporationLocalizedModel>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableAddresses = new List<SelectListItem>();
        }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDecription { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CustomerRepresentative")]
        public int CustomerId { get; set; }

        /// <summary>
        /// Display text for the customer chosen by CustomerId, with no display resource attribute
        /// of its own.
        /// </summary>
        public string CustomerName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.TaxNumber")]
        public string TaxNumber {  get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.CommercialRegister")]
        public string CommercialRegister { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Email")]
        public string Email { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Mobile")]
        public string Mobile { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.LandLine")]
        public string LandLine { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MailFunctionMobile")]
        public string MailFunctionMobile { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SecurityLicense")]
        public string SecurityLicense { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.AddressId")]
        public int AddressId { get; set; }
        /// <summary>
        /// Text form of the address chosen by AddressId, also without a display resource attribute.
        /// </summary>
        public string Address {  get; set; }
        /// <summary>
        /// Option lists for picking CustomerId and AddressId, filled separately from this model.
        /// </summary>
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableAddresses { get; set; }
        public IList<ElevCorporationLocalizedModel> Locales { get; set; }

    }
}
