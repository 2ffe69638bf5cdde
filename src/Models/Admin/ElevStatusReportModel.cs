/*
 * Admin form model for an elevator status report. It carries the report's own fields: title, date,
 * three flags, several related ids and free-text notes. It also carries lists of dropdown options,
 * per-language copies of the text fields in Locales, and a nested search model for the report's
 * changed items. The constructor creates every collection and the nested model empty, and options
 * and translations are added to them afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStatusReportModel : BaseNopEntityModel, ILocalizedModel<ElevStatusReportLocalizedModel>
{
    /// <summary>
    /// Creates every list and the nested search model up front, so a freshly constructed model
    /// never exposes a null collection or a null search model.
    /// </summary>
    public ElevStatusReportModel()
    {
        AvailableCorporates = new List<SelectListItem>();
        AvailableElevGenElevators = new List<SelectListItem>();
        AvailableMaintenanceManagers = new List<SelectListItem>();
        AvailableTechnician = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
        AvailableContracts = new List<SelectListItem>();
        // Starts with no translations; each added entry is one language's copy of Title, Problem,
        // ReasonOfMalfunction, GeneralNote and CustomerNote, tagged by its LanguageId.
        Locales = new List<ElevStatusReportLocalizedModel>();
        ElevStatusReportChangedItemSearchModel = new ElevStatusReportChangedItemSearchModel();
    }

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.Name")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.StatusDateUtc")]
    [UIHint("DateNullable")]
    public DateTime? StatusDateUtc { get; set; }

    /// <summary>
    /// The three elevator flags are independent booleans; nothing here stops more than one from
    /// being true at once, or all from being false.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsWarrentyElevator")]
    public bool IsWarrentyElevator { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsMaintenanceElevator")]
    public bool IsMaintenanceElevator { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.IsNewElevator")]
    public bool IsNewElevator { get; set; }

    /// <summary>
    /// The int ids below default to 0 when nothing is bound, so 0 means no selection.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CorporateId")]
    public int CorporateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CorporateId")]
    public string CorporateName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ContractName")]
    public int ContractId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.CustomerName")]
    public int CustomerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.TechnicianId")]
    public int TechnicianId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.MaintenanceManagerId")]
    public int MaintenanceManagerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.CustomerName")]
    public string CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.Problem")]
    public string Problem { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ReasonOfMalfunction")]
    public string ReasonOfMalfunction { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.GeneralNote")]
    public string GeneralNote { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.CustomerNote")]
    public string CustomerNote { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.ElevatorNum")]
    public string ElevatorNum { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_status_report.Elevator")]
    public int ElevGenElevatorId { get; set; }

    /// <summary>
    /// Each Available list holds SelectListItem entries, each with its own display text and value,
    /// to be shown as dropdown options.
    /// </summary>
    public IList<SelectListItem> AvailableCorporates { get; set; }

    public IList<SelectListItem> AvailableElevGenElevators { get; set; }

    public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }

    public IList<SelectListItem> AvailableTechnician { get; set; }

    public IList<SelectListItem> AvailableCustomers { get; set; }

    public IList<SelectListItem> AvailableContracts { get; set; }

    public IList<ElevStatusReportLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Nested model for searching the report's changed items; it is created in the constructor so
    /// it already exists before anything sets it.
    /// </summary>
    public ElevStatusReportChangedItemSearchModel ElevStatusReportChangedItemSearchModel { get; set; }
    #endregion
}
