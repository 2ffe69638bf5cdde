/*
 * Holds one language's translated Name, Description and electrical-connections texts for an
 * emergency-security item in the admin area. As an ILocalizedLocaleModel it sits in a per-language
 * Locales list. Each NopResourceDisplayName key names the locale resource used as that field's
 * label.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenEmergencySecurityLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties
        /// <summary>
        /// Says which language these strings belong to; the other properties carry no meaning
        /// without it.
        /// </summary>
        public int LanguageId { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_emergency_security.EmergencyLighting")]
        public string ElectricalConnectionsName { get; set; }

        [Nop.Web.Framework.Mvc.ModelBinding.NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_emergency_security.ElectricalConnectionsNameDescription")]
        public string ElectricalConnectionsNameDescription { get; set; }
        #endregion
    }
}
