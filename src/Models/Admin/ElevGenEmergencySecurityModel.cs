/*
 * Edit model for an emergency security entry: its name, description and electrical connection
 * texts, per-language copies in Locales, and a nested product search model. It inherits its entity
 * id from BaseNopEntityModel. The constructor creates an empty Locales list and a fresh search
 * model, so a new instance never holds null for either.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenEmergencySecurityModel : BaseNopEntityModel, ILocalizedModel<ElevGenEmergencySecurityLocalizedModel>
    {
        //Ctor
        public ElevGenEmergencySecurityModel()
        {
            Locales = new List<ElevGenEmergencySecurityLocalizedModel>();

            ElevGenEmergencySecurityProductSearchModel = new ElevGenEmergencySecurityProductSearchModel();
        }

        //Properties
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// This label key names EmergencyLighting rather than the property, so the field's caption
        /// comes from that resource.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_emergency_security.EmergencyLighting")]
        public string ElectricalConnectionsName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_emergency_security.ElectricalConnectionsNameDescription")]
        public string ElectricalConnectionsNameDescription { get; set; }

        public IList<ElevGenEmergencySecurityLocalizedModel> Locales { get; set; }
      
        /// <summary>
        /// Created in the constructor alongside Locales, so views can read its paging settings on a
        /// newly built model.
        /// </summary>
        public ElevGenEmergencySecurityProductSearchModel ElevGenEmergencySecurityProductSearchModel { get; set; }
    }
}
