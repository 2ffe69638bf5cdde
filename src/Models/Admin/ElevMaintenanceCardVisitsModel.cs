/*
 * Carries one maintenance-card visit between the admin pages and the plugin. It records whether
 * the visit happened, when it happened, both signatures, the technician and the notes, plus
 * per-language copies of the notes in Locales. The constructor creates both lists up front, so
 * views and mapping code can read or add to them without a null check.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevMaintenanceCardVisitsModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceCardVisitsLocalizedModel>
    {
        #region Ctor

        public ElevMaintenanceCardVisitsModel()
        {
            Locales = new List<ElevMaintenanceCardVisitsLocalizedModel>();

            AvailableTechnicians = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Links the visit to its parent maintenance card, while Id from the base model identifies
        /// the visit itself.
        /// </summary>
        public int ElevMaintenanceCardId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.DidYouVisit")]
        public bool DidYouVisit { get; set; }

        /// <summary>
        /// Nullable, so an unrecorded date stays null instead of becoming DateTime.MinValue.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.VisitDateUtc")]
        public DateTime? VisitDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.TechnicianSignature")]
        public bool TechnicianSignature { get; set; }

        /// <summary>
        /// An int that stays 0 when nothing is bound.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.TechnicianId")]
        public int TechnicianId { get; set; }

        /// <summary>
        /// Display-only text with no resource label, unlike the fields around it.
        /// </summary>
        public string TechnicianName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.CustomerSignature")]
        public bool CustomerSignature { get; set; }

        public string CustomerName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.Notes")]
        public string Notes { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.CustomerNotes")]
        public string CustomerNotes { get; set; }

        /// <summary>
        /// Options for choosing TechnicianId in a drop-down, where each SelectListItem value is a
        /// string that binds back into the int field.
        /// </summary>
        public IList<SelectListItem> AvailableTechnicians { get; set; }

        public IList<ElevMaintenanceCardVisitsLocalizedModel> Locales { get; set; }

        #endregion
    }
}
