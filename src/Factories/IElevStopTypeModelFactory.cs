/*
 * Declares the asynchronous contract for elev_stop_type admin models: a search model, a list model
 * built from it, an edit model built from one entity, and a product list tied to one stop type. It
 * also declares a product picker pair for adding products to a stop type, built on
 * AddProductSearchModel and AddProductListModel.
 */
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevStopTypeModelFactory
{
    Task<ElevStopTypeSearchModel> PrepareElevStopTypeSearchModelAsync(ElevStopTypeSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must be carried in it.
    /// </summary>
    Task<ElevStopTypeListModel> PrepareElevStopTypeListModelAsync(ElevStopTypeSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless given.
    /// </summary>
    Task<ElevStopTypeModel> PrepareElevStopTypeModelAsync(ElevStopTypeModel model, elev_stop_type elevStopType, bool excludeProperties = false);

    /// <summary>
    /// Takes the parent stop type next to the product search model, so the product list can be tied
    /// to that one type.
    /// </summary>
    Task<ElevStopTypeProductListModel> PrepareElevStopTypeProductListModelAsync(ElevStopTypeProductSearchModel searchModel, elev_stop_type elevStopType);

    /// <summary>
    /// Same picker types as the stage type factory, under a method name of its own.
    /// </summary>
    Task<AddProductSearchModel> PrepareAddProductToElevStopTypeSearchModelAsync(AddProductSearchModel searchModel);

    /// <summary>
    /// Builds the picker list from the search model only; no stop type is passed here.
    /// </summary>
    Task<AddProductListModel> PrepareAddProductToElevStopTypeListModelAsync(AddProductSearchModel searchModel);
}
