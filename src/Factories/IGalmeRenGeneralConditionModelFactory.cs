/*
 * Declares the asynchronous contract for general condition admin models: a search model, a list
 * built from it, an edit model built from one galmeren_generalcondition entity, and a detail list
 * and detail edit model. Both detail methods take the parent condition along with their own input.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenGeneralConditionModelFactory
    {
        Task<GalmeRenGeneralConditionSearchModel> PrepareGalmeRenGeneralConditionSearchModelAsync(GalmeRenGeneralConditionSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so list filters must be carried in it.
        /// </summary>
        Task<GalmeRenGeneralConditionListModel> PrepareGalmeRenGeneralConditionListModelAsync(GalmeRenGeneralConditionSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false unless given.
        /// </summary>
        Task<GalmeRenGeneralConditionModel> PrepareGalmeRenGeneralConditionModelAsync(GalmeRenGeneralConditionModel model, galmeren_generalcondition galmeRenGeneralCondition, bool excludeProperties = false);

        /// <summary>
        /// The parent condition is passed with the detail search model so the detail list can be
        /// tied to it.
        /// </summary>
        Task<GalmeRenGeneralConditionDetailListModel> PrepareGalmeRenGeneralConditionDetailListModelAsync(GalmeRenGeneralConditionDetailSearchModel searchModel, galmeren_generalcondition galmeRenGeneralCondition);

        /// <summary>
        /// The parent entity type is galmeren_generalcondition while the detail type is
        /// galmeren_general_condition_detail, with different underscores; excludeProperties is
        /// optional and false unless given.
        /// </summary>
        Task<GalmeRenGeneralConditionDetailModel> PrepareGalmeRenGeneralConditionDetailModelAsync(GalmeRenGeneralConditionDetailModel model, galmeren_generalcondition galmeRenGeneralCondition, galmeren_general_condition_detail galmeRenGeneralConditionDetail, bool excludeProperties = false);
    }
}
