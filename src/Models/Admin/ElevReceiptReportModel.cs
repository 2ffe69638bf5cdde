/*
 * Carries a receipt report for an admin form: its number, date, approval flags and texts, plus the
 * Ids of the chosen elevator, representatives and contract, with option lists to choose them from.
 * The same texts in other languages sit in Locales, one ElevReceiptReportLocalizedModel per
 * language, beside the default values held here. The constructor gives every collection and the
 * nested pledge search model an empty instance. Code can therefore add options or locales without
 * first checking for null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevReceiptReportModel : BaseNopEntityModel, ILocalizedModel<ElevReceiptReportLocalizedModel>
{
    public ElevReceiptReportModel()
    {
        Locales = new List<ElevReceiptReportLocalizedModel>();
        AvailableEnterpriseRepresentatives = new List<SelectListItem>();
        AvailableCustomerRepresentatives = new List<SelectListItem>();
        AvailableContracts = new List<SelectListItem>();
        AvailableElevators = new List<SelectListItem>();

        // Created here too, so a freshly built report model never carries a null pledge search
        // model.
        ElevReceiptReportPledgeSearchModel = new ElevReceiptReportPledgeSearchModel();
    }

    public string ReturnUrl { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ReportNumber")]
    public string ReportNumber { get; set; }

    /// <summary>
    /// Nullable, so a report with no date yet stays null rather than holding DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ReportDateUtc")]
    public DateTime? ReportDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
    public bool ApprovedByCustomer { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
    public bool ApprovedByOwner { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.PledgeTitle")]
    public string PledgeTitle { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Header")]
    public string Header { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Footer")]
    public string Footer { get; set; }

    /// <summary>
    /// This and the next three Id properties are 0 until a value is set.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator")]
    public int ElevGenElevatorId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.EnterpriseAgent")]
    public int EnterpriseRepresentativeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerAgent")]
    public int CustomerRepresentativeId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Contract")]
    public int ContractId { get; set; }

    public string ContractName { get; set; }

    /// <summary>
    /// The four Available lists are public fields rather than properties, and each starts empty
    /// from the constructor.
    /// </summary>
    public IList<SelectListItem> AvailableEnterpriseRepresentatives;

    public IList<SelectListItem> AvailableCustomerRepresentatives;

    public IList<SelectListItem> AvailableContracts;

    public IList<SelectListItem> AvailableElevators;

    public IList<ElevReceiptReportLocalizedModel> Locales { get; set; }

    public ElevReceiptReportPledgeSearchModel ElevReceiptReportPledgeSearchModel { get; set; }
}
