/*
 * Carries a materials requisition between admin views and the code that fills them: integer ids
 * bound from form posts, paired name strings for display, and select-list options for the
 * dropdowns. The constructor gives every collection and the nested detail search model a non-null
 * empty value, so callers can append options or locales directly. Locales holds per-language Title
 * entries and satisfies ILocalizedModel, which nopCommerce's localization helpers read and write.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevStageMaterialsRequisitionModel : BaseNopEntityModel, ILocalizedModel<ElevStageMaterialsRequisitionLocalizedModel>
{
    /// <summary>
    /// Model binding builds this record through the parameterless constructor, so posted forms also
    /// start with empty lists rather than null ones.
    /// </summary>
    public ElevStageMaterialsRequisitionModel()
    {         
        Locales = new List<ElevStageMaterialsRequisitionLocalizedModel>();
        AvailableCorporates = new List<SelectListItem>();
        AvailableStageDetails = new List<SelectListItem>();
        AvailableTechnicians = new List<SelectListItem>();
        AvailableInstallationEngineers = new List<SelectListItem>();
        AvailableStoreKeepers = new List<SelectListItem>();
        AvailableAccountants = new List<SelectListItem>();
        AvailableContracts = new List<SelectListItem>();
        AvailableElevGenElevators = new List<SelectListItem>();
        AvailableParentStages = new List<SelectListItem>();
        ElevStageMaterialsRequisitionDetailSearchModel = new ElevStageMaterialsRequisitionDetailSearchModel();
    }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]
    public string Title { get; set; }

    /// <summary>
    /// Nullable so an empty date input binds to null instead of raising a required-value error for
    /// a non-null DateTime.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.RequestDateUtc")]
    public DateTime? RequestDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ContractId")]
    public int ContractId { get; set; }
    /// <summary>
    /// Has no resource label and is not the bound value; ContractId is what the form posts back.
    /// </summary>
    public string ContractName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ElevGenElevatorId")]
    public int ElevGenElevatorId { get; set; }
    public string ElevGenElevatorName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CorporateName")]
    public int CorporationId { get; set; }
    public string CorporateName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.NumOfElevators")]
    public int NumOfElevators { get; set; }

    /// <summary>
    /// Decimal keeps fee amounts exact in base ten, which binary floating point would round.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.InstallationFee")]
    public decimal InstallationFee { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.TechnicianId")]
    public int TechnicianId { get; set; }
    public string TechnicianName { get; set; }

    /// <summary>
    /// Has no name companion and, unlike StageId, is not paired with a display string.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ParentStageId")]
    public int ParentStageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.StageId")]
    public int StageId { get; set; }
    public string StageName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.InstallationEngineerId")]
    public int InstallationEngineerId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.StoreKeeperId")]
    public int StoreKeeperId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.AccountantId")]
    public int AccountantId { get; set; }

    /// <summary>
    /// Each SelectListItem's Value is text, so a selected option binds into the matching int id
    /// property on post.
    /// </summary>
    public IList<SelectListItem> AvailableCorporates { get; set; }
    public IList<SelectListItem> AvailableElevGenElevators { get; set; }
    public IList<SelectListItem> AvailableContracts { get; set; }
    public IList<SelectListItem> AvailableStageDetails { get; set; }
    public IList<SelectListItem> AvailableTechnicians { get; set; }
    public IList<SelectListItem> AvailableInstallationEngineers { get; set; }
    public IList<SelectListItem> AvailableStoreKeepers { get; set; }
    public IList<SelectListItem> AvailableAccountants { get; set; }
    public IList<SelectListItem> AvailableParentStages { get; set; }

    public IList<ElevStageMaterialsRequisitionLocalizedModel> Locales { get; set; }
    /// <summary>
    /// Created in the constructor so a view of requisition detail rows always has a search model to
    /// render against.
    /// </summary>
    public ElevStageMaterialsRequisitionDetailSearchModel ElevStageMaterialsRequisitionDetailSearchModel { get; set; }
}
