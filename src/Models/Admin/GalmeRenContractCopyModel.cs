/*
 * Carries a contract copy's editable fields (name, description, body, default flag) for admin
 * forms, and keeps one `GalmeRenContractCopyLocalizedModel` per language in `Locales` for the
 * translatable text.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.Collections.Generic;
namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractCopyModel : BaseNopEntityModel, ILocalizedModel<GalmeRenContractCopyLocalizedModel>
    {
        #region Ctor
        public GalmeRenContractCopyModel()
        {
            // Starting with an empty list lets views and model binding add language entries
            // without checking for null.
            Locales = new List<GalmeRenContractCopyLocalizedModel>();
        }
        #endregion

        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        public IList<GalmeRenContractCopyLocalizedModel> Locales { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }
        #endregion
    }

    /// <summary>
    /// Only Name, Description and Body vary by language; DefaultRecord stays on the parent model.
    /// </summary>
    public record GalmeRenContractCopyLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies which language this entry's text belongs to.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }
    }
}
