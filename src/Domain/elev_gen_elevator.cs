/*
 * Full specification of one elevator under a quote and a corporation. It covers type, build,
 * speed, loads, entrances and stops, machine and operation settings, and shaft measurements. It
 * also holds the ids of its external door, guids-and-hook, cabin, plates and emergency-security
 * records. These components are referenced by int id only, and nothing here loads or checks them.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_gen_elevator : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public string Description { get; set; }
    public int QuoteId { get; set; }
    public int ProductId { get; set; }

    /// <summary>
    /// مفتاح الشركة المالكة للمصعد
    /// </summary>
    public int CorporationId { get; set; }

    /// <summary>
    /// رقم المصعد
    /// </summary>
    public string ElevNumber { get; set; }

    public int ElevTypeId { get; set; }

    public int ElevBuildTypeId { get; set; }
    public string ElevSpeed { get; set; }

    /// <summary>
    /// Capacity can be given in persons, in kilograms or in both, and a value that is not given
    /// stays null rather than 0.
    /// </summary>
    public int? ElevLoadPerson { get; set; }

    public int? ElevLoadKg { get; set; }

    /// <summary>
    /// عدد المداخل
    /// </summary>
    public int? ElevEnteransNum { get; set; }

    /// <summary>
    /// عدد الوقفات
    /// </summary>
    public int? ElevStopsNum { get; set; }

    public string StopNames { get; set; }

    public int ElevMachineId { get; set; }

    public int ElevOperationDeviceId { get; set; }

    public int ElevOperationMethodId { get; set; }

    public int ElevMachinePositionId { get; set; }

    public int ElevMachineRoomSiteId { get; set; }

    public string Electricity { get; set; }

    public string WellBuildOf { get; set; }

    /// <summary>
    /// The shaft measurements are non-nullable decimals with no unit stated in code, so a value
    /// that was never set reads as 0.
    /// </summary>
    public decimal WellWidth { get; set; }

    public decimal WellDepth { get; set; }

    public decimal LastStopHeight { get; set; }

    public int ElevGenExternalDoorId { get; set; }

    /// <summary>
    /// رقم الطنابير والصنارات
    /// </summary>
    public int ElevGenGuidsAndHookId { get; set; }

    public int ElevGenCabinId { get; set; }

    public int ElevGenInternalPlateId { get; set; }

    public int ElevGenExternalPlateId { get; set; }

    public int ElevGenEmergencySecurityId { get; set; }

    /// <summary>
    /// This is the only nullable component id, so an elevator can have no additional work record.
    /// </summary>
    public int? ElevAdditionalWorkId { get; set; }

    public DateTime? CreatedOnUtc { get; set; }
}
