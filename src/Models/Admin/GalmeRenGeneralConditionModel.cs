/*
 * Binds one parent general condition for the admin grid and forms. It holds the text fields, a
 * DefaultRecord flag, per-language copies, and an embedded search model for the condition's detail
 * lines.
 */
using System.Collections.Generic;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using FluentValidation;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenGeneralConditionModel : BaseNopEntityModel, ILocalizedModel<GalmeRenGeneralConditionLocalizedModel>
    {
        /// <summary>
        /// Both the locale list and the nested search model are created up front, so neither is
        /// null when a model is built without them. The controller's list action replaces the
        /// search model with one that holds the row's Id.
        /// </summary>
        public GalmeRenGeneralConditionModel()
        {
            Locales = new List<GalmeRenGeneralConditionLocalizedModel>();
            GalmeRenGeneralConditionDetailSearchModel = new GalmeRenGeneralConditionDetailSearchModel();
        }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }

        public IList<GalmeRenGeneralConditionLocalizedModel> Locales { get; set; }
        public GalmeRenGeneralConditionDetailSearchModel GalmeRenGeneralConditionDetailSearchModel { get; set; }

    }
}
