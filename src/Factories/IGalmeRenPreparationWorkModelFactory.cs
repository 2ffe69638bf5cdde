/*
 * Declares the asynchronous contract for galmeren_preparationwork admin models: a search model, a
 * list built from it, an edit model built from one entity, and a detail list and detail edit
 * model. Both detail methods take the parent preparation work, so details are prepared in the
 * context of one record.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IGalmeRenPreparationWorkModelFactory
{
    Task<GalmeRenPreparationWorkSearchModel> PrepareGalmeRenPreparationWorkSearchModelAsync(GalmeRenPreparationWorkSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must be carried in it.
    /// </summary>
    Task<GalmeRenPreparationWorkListModel> PrepareGalmeRenPreparationWorkListModelAsync(GalmeRenPreparationWorkSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless given.
    /// </summary>
    Task<GalmeRenPreparationWorkModel> PrepareGalmeRenPreparationWorkModelAsync(GalmeRenPreparationWorkModel model, galmeren_preparationwork galmeRenPreparationWork, bool excludeProperties = false);

    /// <summary>
    /// The parent record is passed with the detail search model so the detail list can be tied to
    /// it.
    /// </summary>
    Task<GalmeRenPreparationWorkDetailListModel> PrepareGalmeRenPreparationWorkDetailListModelAsync(GalmeRenPreparationWorkDetailSearchModel searchModel, galmeren_preparationwork galmeRenPreparationWork);

    /// <summary>
    /// Needs the parent record and the detail entity together; excludeProperties is optional and
    /// false unless given.
    /// </summary>
    Task<GalmeRenPreparationWorkDetailModel> PrepareGalmeRenPreparationWorkDetailModelAsync(GalmeRenPreparationWorkDetailModel model, galmeren_preparationwork galmeRenPreparationWork, galmeren_preparationwork_detail galmeRenPreparationWorkDetail, bool excludeProperties = false);
}
