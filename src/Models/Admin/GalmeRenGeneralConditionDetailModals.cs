/*
 * Binds the admin form and grid for detail lines. The detail model holds one line's text, order
 * and parent Id, plus per-language copies of the text. The search model carries the parent Id that
 * the detail list filters on.
 */
using System.Collections.Generic;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using FluentValidation;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenGeneralConditionDetailModel : BaseNopEntityModel, ILocalizedModel<GalmeRenGeneralConditionDetailLocalizedModel>
    {
        /// <summary>
        /// Locales starts as an empty list, not null, so code that loops over it still works when a
        /// post has no language entries.
        /// </summary>
        public GalmeRenGeneralConditionDetailModel()
        {
            Locales = new List<GalmeRenGeneralConditionDetailLocalizedModel>();
        }
        /// <summary>
        /// Id of the parent set. It is stored on the entity as GalmeRenGeneralConditionTypeId.
        /// </summary>
        public int GalmeRenGeneralConditionId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_generalcondition")]
        public string GeneralCondition { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
        public int DisplayOrder { get; set; }

        public IList<GalmeRenGeneralConditionDetailLocalizedModel> Locales { get; set; }
    }

    /// <summary>
    /// Each entry pairs a LanguageId with that language's text for the detail line.
    /// </summary>
    public record GalmeRenGeneralConditionDetailLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_generalcondition")]
        public string GeneralCondition { get; set; }
    }

    public record GalmeRenGeneralConditionDetailSearchModel : BaseSearchModel
    {
        public int GalmeRenGeneralConditionId { get; set; }
    }
}
