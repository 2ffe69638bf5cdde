/*
 * Declares the asynchronous contract for elev_receipt_report admin models: a search, list and edit
 * model for the report itself, plus a pledge list and a pledge edit model. Both pledge methods
 * take the parent report alongside their own input, so pledges are always prepared in the context
 * of one report.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevReceiptReportModelFactory
{
    Task<ElevReceiptReportSearchModel> PrepareElevReceiptReportSearchModelAsync(ElevReceiptReportSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so every filter the list uses must be carried in that
    /// object.
    /// </summary>
    Task<ElevReceiptReportListModel> PrepareElevReceiptReportListModelAsync(ElevReceiptReportSearchModel searchModel);

    Task<ElevReceiptReportModel> PrepareElevReceiptReportModelAsync(ElevReceiptReportModel model, elev_receipt_report elevReceiptReport, bool excludeProperties = false);

    /// <summary>
    /// The parent report is passed next to the pledge search model, which lets the pledge list be
    /// tied to that one report.
    /// </summary>
    Task<ElevReceiptReportPledgeListModel> PrepareElevReceiptReportPledgeListModelAsync(ElevReceiptReportPledgeSearchModel searchModel, elev_receipt_report elevReceiptReport);

    /// <summary>
    /// Needs the parent report and the pledge entity together; excludeProperties is optional and
    /// false unless given.
    /// </summary>
    Task<ElevReceiptReportPledgeModel> PrepareElevReceiptReportPledgeModelAsync(ElevReceiptReportPledgeModel model, elev_receipt_report elevReceiptReport, elev_receipt_report_pledge elevReceiptReportPledge, bool excludeProperties = false);
}
