/*
 * One visit under a maintenance card, recording whether it happened, when, by which technician,
 * both signatures as yes or no flags, and general and customer notes.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_card_visits : BaseEntity, ILocalizedEntity
{
    public bool? DidYouVisit { get; set; }

    public DateTime? VisitDateUtc { get; set; }

    public bool? TechnicianSignature { get; set; }

    public int TechnicianId { get; set; }

    public bool? CustomerSignature { get; set; }

    public string Notes { get; set; }

    public string CustomerNotes { get; set; }

    public int ElevMaintenanceCardId { get; set; }
}
