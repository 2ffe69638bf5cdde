/*
 * Admin view model for a stage, carrying its editable fields, several ids with plain name strings
 * beside them, dropdown option lists for the contract, the three managers and the elevator, a
 * nested search model for the stage's details, and per-language copies of the name. Each labelled
 * property's attribute points to a localized resource key used as its display label.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageModel : BaseNopEntityModel, ILocalizedModel<ElevStageLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Every list and the nested search model start empty rather than null, so a view can enumerate
    /// them or render the nested model before anything fills them.
    /// </summary>
    public ElevStageModel()
    {
        Locales = new List<ElevStageLocalizedModel>();
        AvailableContracts = new List<SelectListItem>();
        AvailableTechnicalDepManagers = new List<SelectListItem>();
        AvailableFinantialDepManagers = new List<SelectListItem>();
        AvailableBranchManagers = new List<SelectListItem>();
        AvailableElevGenElevators = new List<SelectListItem>();
        ElevStageDetailSearchModel = new ElevStageDetailSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StageName")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Contract")]
    public int ContractId { get; set; }

    /// <summary>
    /// Unlike ContractId it has no label attribute; the same holds for TechnicalName and
    /// ElevatorName.
    /// </summary>
    public string ContractName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.TechnicalDepManagerId")]
    public int TechnicalDepManagerId { get; set; }

    public string TechnicalName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.FinantialDepManagerId")]
    public int FinantialDepManagerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.BranchManagerId")]
    public int BranchManagerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StartDateUtc")]
    public DateTime? StartDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.EndDateUtc")]
    public DateTime? EndDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator")]
    public int ElevGenElevatorId { get; set; }

    public string ElevatorName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.IsWorking")]
    public bool IsWorking { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.IsFinished")]
    public bool IsFinished { get; set; }

    /// <summary>
    /// Non-nullable and unlabelled, so it defaults to DateTime.MinValue when nothing assigns it.
    /// </summary>
    public DateTime CreatedOnUtc { get; set; }

    public IList<SelectListItem> AvailableContracts { get; set; }

    public IList<SelectListItem> AvailableTechnicalDepManagers { get; set; }

    public IList<SelectListItem> AvailableFinantialDepManagers { get; set; }

    public IList<SelectListItem> AvailableBranchManagers { get; set; }

    public IList<SelectListItem> AvailableElevGenElevators { get; set; }

    public ElevStageDetailSearchModel ElevStageDetailSearchModel { get; set; }

    public IList<ElevStageLocalizedModel> Locales { get; set; }

    #endregion
}

/// <summary>
/// One entry per language, told apart by LanguageId; Name reuses the main model's resource key, so
/// both share one label.
/// </summary>
public record ElevStageLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage.StageName")]
    public string Name { get; set; }

    #endregion
}
