/*
 * Header of a stage materials request that ties it to a contract, elevator, stage and staff ids.
 * Its lines are elev_stage_materials_requisition_detail rows.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage_materials_requisition:BaseEntity,ILocalizedEntity
    {
        public string Title { get; set; }
        public int NumOfElevators { get; set; }
        /// <summary>
        /// RequestDateUtc, CorporationId, InstallationFee and CreatedOnUtc are nullable, so each
        /// may be left unset.
        /// </summary>
        public DateTime? RequestDateUtc { get; set; }
        public int? CorporationId { get; set; }
        public int ContractId { get; set; }
        public decimal? InstallationFee { get; set; }
        public int TechnicianId { get; set; }
        public int ElevGenElevatorId { get; set; }
        public int StageId { get; set; }
        public int InstallationEngineerId { get; set; }
        public int StoreKeeperId { get; set; }
        public int AccountantId { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
    }
}
