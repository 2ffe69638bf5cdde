/*
 * Admin view model for one elevator record: it carries descriptive and numeric fields, a set of
 * integer ids for related records, and a matching list of dropdown options for most of those ids.
 * The constructor starts every option list and Locales as an empty list, so a view can loop over
 * them before any caller fills them. Filling the lists and marking a selected item is left to
 * whatever code builds the model. Labels are looked up by resource key through
 * NopResourceDisplayName, so each key must exist in the locale resources for a readable label to
 * appear.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an elevator model
/// </summary>
public record ElevGenElevatorModel : BaseNopEntityModel, ILocalizedModel<ElevGenElevatorLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Empty lists rather than null let views and loops run on a freshly made model. Because every
    /// list property has a public setter, a caller can still replace one with null after
    /// construction.
    /// </summary>
    public ElevGenElevatorModel()
    {
        // Locales holds one localized model per language as required by ILocalizedModel; an empty
        // list means no localized values have been added.
        Locales = new List<ElevGenElevatorLocalizedModel>();
        AvailableCorporations = new List<SelectListItem>();
        AvailableQuotes = new List<SelectListItem>();
        AvailableMachines = new List<SelectListItem>();
        AvailableOperationDevices = new List<SelectListItem>();
        AvailableOperationMethods = new List<SelectListItem>();
        AvailableMachinePositions = new List<SelectListItem>();
        AvailableMachineRoomSites = new List<SelectListItem>();
        AvailableElevTypes = new List<SelectListItem>();
        AvailableBuildTypes = new List<SelectListItem>();
        AvailableElevGenExternalDoors = new List<SelectListItem>();
        AvailableElevGenGuidsAndHooks = new List<SelectListItem>();
        AvailableElevGenCabins = new List<SelectListItem>();
        AvailableElevGenInternalPlates = new List<SelectListItem>();
        AvailableElevGenExternalPlates = new List<SelectListItem>();
        AvailableElevGenEmergencySecuritys = new List<SelectListItem>();
        AvailableElevAdditionalWorks = new List<SelectListItem>();
    }

    #endregion

    #region Properties


    /// <summary>
    /// The label key refers to a number, while the property stores an int id; the dropdown options
    /// in AvailableQuotes carry string values that are compared with this id when a select is
    /// rendered or posted.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum")]
    public int QuoteId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName")]
    public string CustomerName { get; set; }
    /// <summary>
    /// CustomerId and the ElevMachineName property below have no display attribute, so any label
    /// generated for them falls back to the property name.
    /// </summary>
    public int CustomerId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevNumber")]
    public string ElevNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevSpeed")]
    public string ElevSpeed { get; set; }

    /// <summary>
    /// Load, entrance and stop counts are plain ints and hold only whole numbers. An unfilled count
    /// stays at 0 on a new model.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevLoadPerson")]
    public int ElevLoadPerson { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevLoadKg")]
    public int ElevLoadKg { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevEnteransNum")]
    public int ElevEnteransNum { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevStopsNum")]
    public int ElevStopsNum { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StopNames")]
    public string StopNames { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Electricity")]
    public string Electricity { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.WellBuildOf")]
    public string WellBuildOf { get; set; }

    /// <summary>
    /// Well dimensions and last stop height are decimals, so fractional measurements keep their
    /// precision without binary rounding.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.WellWidth")]
    public decimal WellWidth { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.WellDepth")]
    public decimal WellDepth { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.LastStopHeight")]
    public decimal LastStopHeight { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.CorporationName")]
    public int CorporationId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMachineId")]
    public int ElevMachineId { get; set; }
    public string ElevMachineName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevOperationDeviceId")]
    public int ElevOperationDeviceId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevOperationMethodId")]
    public int ElevOperationMethodId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMachinePositionId")]
    public int ElevMachinePositionId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevMachineRoomSiteId")]
    public int ElevMachineRoomSiteId { get; set; }

    /// <summary>
    /// ElevTypeName below shares this resource key, so the id and the name show the same label.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevTypeId")]
    public int ElevTypeId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevTypeId")]
    public string ElevTypeName { get; set; }

    /// <summary>
    /// ElevBuildTypeName below reuses this key in the same way as the elevator type pair.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeId")]
    public int ElevBuildTypeId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.ElevBuildTypeId")]
    public string ElevBuildTypeName { get; set; }

    /// <summary>
    /// These resource keys are written in lower case with underscores, unlike the other keys here,
    /// and must match the resource entries exactly as written.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_door")]
    public int ElevGenExternalDoorId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_guids_and_hook")]
    public int ElevGenGuidsAndHookId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin")]
    public int ElevGenCabinId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_internal_plate")]
    public int ElevGenInternalPlateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate")]
    public int ElevGenExternalPlateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_emergency_security")]
    public int ElevGenEmergencySecurityId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_additional_work")]
    public int ElevAdditionalWorkId { get; set; }


    /// <summary>
    /// Each Available list supplies the options for one id property above. An option's Value is a
    /// string, so it needs to hold the id's decimal text for the selection to match.
    /// </summary>
    public IList<SelectListItem> AvailableElevGenExternalDoors { get; set; }

    public IList<SelectListItem> AvailableElevGenGuidsAndHooks { get; set; }

    public IList<SelectListItem> AvailableElevGenCabins { get; set; }

    public IList<SelectListItem> AvailableElevGenInternalPlates { get; set; }

    public IList<SelectListItem> AvailableElevGenExternalPlates { get; set; }

    public IList<SelectListItem> AvailableElevGenEmergencySecuritys { get; set; }

    public IList<SelectListItem> AvailableElevAdditionalWorks { get; set; }

    /// <summary>
    /// Option lists for corporation, quote, machine, operation, position, room site, type and build
    /// type follow, in the same order the constructor creates them.
    /// </summary>
    public IList<SelectListItem> AvailableCorporations { get; set; }

    public IList<SelectListItem> AvailableQuotes { get; set; }

    public IList<SelectListItem> AvailableMachines { get; set; }

    public IList<SelectListItem> AvailableOperationDevices { get; set; }

    public IList<SelectListItem> AvailableOperationMethods { get; set; }

    public IList<SelectListItem> AvailableMachinePositions { get; set; }

    public IList<SelectListItem> AvailableMachineRoomSites { get; set; }

    public IList<SelectListItem> AvailableElevTypes { get; set; }

    public IList<SelectListItem> AvailableBuildTypes { get; set; }

    /// <summary>
    /// Settable like the option lists; replacing it with null undoes the empty list set in the
    /// constructor.
    /// </summary>
    public IList<ElevGenElevatorLocalizedModel> Locales { get; set; }

    #endregion
}
