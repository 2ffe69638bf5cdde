/*
 * Material request by a requester under a contract and a stage, optionally for one elevator. Its
 * lines point back through ElevMaterialRequestId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_material_request : BaseEntity, ILocalizedEntity
{
    public string Title { get; set; }
    public string Description { get; set; }
    /// <summary>
    /// The nullable ForDamage flag allows three states: true, false or unset.
    /// </summary>
    public bool? ForDamage { get; set; }
    public DateTime? RequestDateUtc { get; set; }
    public int StageId { get; set; }
    public int? ElevGenElevatorId { get; set; }
    public int RequesterId { get; set; }
    public int ContractId { get; set; }

    public DateTime CreatedOnUtc { get; set; }
}
