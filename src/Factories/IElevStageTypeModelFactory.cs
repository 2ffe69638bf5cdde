/*
 * Declares the asynchronous contract for elev_stage_type admin models: a search model, a list
 * model built from it, an edit model built from one entity, and a product list tied to one stage
 * type. It also declares a product picker pair, a search model and the list built from it, for
 * adding products to a stage type.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevStageTypeModelFactory
{
    Task<ElevStageTypeSearchModel> PrepareElevStageTypeSearchModelAsync(ElevStageTypeSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must be carried there.
    /// </summary>
    Task<ElevStageTypeListModel> PrepareElevStageTypeListModelAsync(ElevStageTypeSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless given.
    /// </summary>
    Task<ElevStageTypeModel> PrepareElevStageTypeModelAsync(ElevStageTypeModel model, elev_stage_type elevStageType, bool excludeProperties = false);

    /// <summary>
    /// Takes the parent stage type next to the product search model, so the product list can be
    /// tied to that one type.
    /// </summary>
    Task<ElevStageTypeProductListModel> PrepareElevStageTypeProductListModelAsync(ElevStageTypeProductSearchModel searchModel, elev_stage_type elevStageType);

    /// <summary>
    /// Uses the generic AddProductSearchModel type, the same type the requisition factory's picker
    /// uses, under a method name of its own.
    /// </summary>
    Task<AddProductSearchModel> PrepareAddProductToElevStageTypeSearchModelAsync(AddProductSearchModel searchModel);

    /// <summary>
    /// Builds the picker list from the search model only; no stage type is passed here.
    /// </summary>
    Task<AddProductListModel> PrepareAddProductToElevStageTypeListModelAsync(AddProductSearchModel searchModel);
}
