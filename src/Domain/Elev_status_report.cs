/*
 * Entity for a status report on an elevator, with optional links to a corporation, contract,
 * customer, technician, maintenance manager and elevator, plus free-text findings and notes.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_status_report:BaseEntity,ILocalizedEntity,ISlugSupported
    {
        public string Title { get; set; }
        public DateTime StatusDateUtc { get; set; }
        public bool SubjectToAcl { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// Three nullable flags mark the elevator as warranty, maintenance or new, and nothing in
        /// this class keeps them mutually exclusive.
        /// </summary>
        public bool? IsWarrentyElevator { get; set; }
        public bool? IsMaintenanceElevator { get; set; }
        public bool? IsNewElevator { get; set; }
        public int? CorporateId { get; set; }
        public int? ContractId { get; set; }
        public int? CustomerId { get; set; }
        public int? TechnicianId { get; set; }
        public int? MaintenanceManagerId { get; set; }
        
        /// <summary>
        /// CustomerName and ElevatorNum are stored as text alongside the optional CustomerId and
        /// ElevGenElevatorId.
        /// </summary>
        public string CustomerName { get; set; }
        public string Problem { get; set; }
        public string ReasonOfMalfunction { get; set; }
        public string GeneralNote { get; set; }
        public string CustomerNote { get; set; }
        public string ElevatorNum { get; set; }
        
        public DateTime? CreatedOnUtc { get; set; }
        public int? ElevGenElevatorId { get; set; }
    }
}
