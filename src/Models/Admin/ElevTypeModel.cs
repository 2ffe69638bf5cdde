/*
 * Admin edit model for an elev type, holding its default name and description plus a list of
 * per-language translations through ILocalizedModel.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevTypeModel : BaseNopEntityModel, ILocalizedModel<ElevTypeLocalizedModel>
    {
        public ElevTypeModel()
        {
            // Creates an empty list so translations can be added straight after construction.
            Locales = new List<ElevTypeLocalizedModel>();
        }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        public IList<ElevTypeLocalizedModel> Locales { get; set; }
    }
}
