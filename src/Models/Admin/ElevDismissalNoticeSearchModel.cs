/*
 * Carries the filters for a paged dismissal notice list: a title search, an optional creation date
 * range, a corporation id and a department id, plus the option lists that fill the two dropdowns.
 * Paging fields come from the BaseSearchModel base. The constructor creates both option lists
 * empty, so code that fills them or a view that loops over them starts from an empty list rather
 * than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a dismissal notice search model
    /// </summary>
    public record ElevDismissalNoticeSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevDismissalNoticeSearchModel()
        {
            AvailableFromWhatDeparmentOptions = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.SearchTitle")]
        public string SearchTitle { get; set; }
        /// <summary>
        /// Both date bounds are nullable, so either end of the range can be left open; the
        /// DateNullable hint picks the editor template used for such optional dates.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.SearchFromWhatDeparment")]
        public int SearchFromWhatDeparmentId { get; set; }
        public IList<SelectListItem> AvailableFromWhatDeparmentOptions { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }
        public bool HideCorporationList { get; set; }

        #endregion
    }
}
