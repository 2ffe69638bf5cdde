/*
 * Declares the asynchronous contract for elev_status_report admin models. A product picker pair (a
 * search model and the list built from it) has model types of its own, named for status reports.
 * The rest is a search model, a list built from it, an edit model built from one entity, and a
 * changed item list tied to one report.
 */
using System;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevStatusReportModelFactory
{
    /// <summary>
    /// Unlike the stage type and stop type pickers, this one uses dedicated
    /// AddProductToElevStatusReport model types rather than AddProductSearchModel.
    /// </summary>
    Task<AddProductToElevStatusReportSearchModel> PrepareAddProductToElevStatusReportSearchModelAsync(AddProductToElevStatusReportSearchModel searchModel);

    /// <summary>
    /// Builds the picker list from its search model alone; no report is passed in.
    /// </summary>
    Task<AddProductToElevStatusReportListModel> PrepareAddProductToElevStatusReportListModelAsync(AddProductToElevStatusReportSearchModel searchModel);

    Task<ElevStatusReportSearchModel> PrepareElevStatusReportSearchModelAsync(ElevStatusReportSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must travel in it.
    /// </summary>
    Task<ElevStatusReportListModel> PrepareElevStatusReportListModelAsync(ElevStatusReportSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless given.
    /// </summary>
    Task<ElevStatusReportModel> PrepareElevStatusReportModelAsync(ElevStatusReportModel model, elev_status_report elevStatusReport, bool excludeProperties = false);

    /// <summary>
    /// Takes the parent report with the changed item search model, so the changed items can be tied
    /// to that one report.
    /// </summary>
    Task<ElevStatusReportChangedItemListModel> PrepareElevStatusReportChangedItemListModelAsync(ElevStatusReportChangedItemSearchModel searchModel, elev_status_report elevStatusReport);
}
