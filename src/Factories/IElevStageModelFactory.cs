/*
 * Declares the asynchronous contract for elev_stage admin models: a search model, a list model
 * built from it, an edit model built from one entity, and a detail list and detail edit model.
 * Both detail methods take the parent elev_stage, so details are prepared in the context of one
 * stage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevStageModelFactory
{
    Task<ElevStageSearchModel> PrepareElevStageSearchModelAsync(ElevStageSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so the list filters must be carried in it.
    /// </summary>
    Task<ElevStageListModel> PrepareElevStageListModelAsync(ElevStageSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless given.
    /// </summary>
    Task<ElevStageModel> PrepareElevStageModelAsync(ElevStageModel model, elev_stage elevStage, bool excludeProperties = false);

    /// <summary>
    /// The parent stage is passed with the detail search model so the detail list can be tied to
    /// it.
    /// </summary>
    Task<ElevStageDetailListModel> PrepareElevStageDetailListModelAsync(ElevStageDetailSearchModel searchModel, elev_stage elevStage);

    /// <summary>
    /// Needs both the parent stage and the detail entity; excludeProperties is optional and false
    /// unless given.
    /// </summary>
    Task<ElevStageDetailModel> PrepareElevStageDetailModelAsync(ElevStageDetailModel model, elev_stage elevStage, elev_stage_detail elevStageDetail, bool excludeProperties = false);
}
