/*
 * One ordered condition clause of a maintenance contract, linked through
 * ElevMaintenanceContractId. DisplayOrder may be null.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_contract_condition : BaseEntity, ILocalizedEntity
{
    public string Condition { get; set; }
    public int? DisplayOrder { get; set; }

    public int ElevMaintenanceContractId { get; set; }
}
