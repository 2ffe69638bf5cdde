/*
 * Entity for one stage of a contract, holding the managers involved, its date window, its progress
 * flags and the elevator it concerns.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_stage : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
    {
        public string Name { get; set; }

        public int ContractId { get; set; }
        public int TechnicalDepManagerId { get; set; }
        public int FinantialDepManagerId { get; set; }
        public int BranchManagerId { get; set; }

        /// <summary>
        /// Deleted flags the row as removed, and SubjectToAcl turns on access-control checks for
        /// this stage.
        /// </summary>
        public bool Deleted { get; set; }
        public bool SubjectToAcl { get; set; }

        /// <summary>
        /// Both dates are nullable and kept in UTC, so either one can be left unset.
        /// </summary>
        public DateTime? StartDateUtc { get; set; }

        public DateTime? EndDateUtc { get; set; }

        public int ElevGenElevatorId { get; set; }

        public bool IsWorking { get; set; }
        public bool IsFinished { get; set; }

        public DateTime CreatedOnUtc { get; set; }
    }
}
