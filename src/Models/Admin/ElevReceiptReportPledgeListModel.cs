using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a Receipt Report Pledge list model
/// </summary>
public record ElevReceiptReportPledgeListModel : BasePagedListModel<ElevReceiptReportPledgeModel>;
