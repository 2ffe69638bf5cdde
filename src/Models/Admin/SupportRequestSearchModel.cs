/*
 * Holds the filters of a paged support request list: an optional creation date range, free text
 * and a store, plus the store options and a flag about hiding that list. Paging comes from
 * BaseSearchModel.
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
    /// Represents a support request search model
    /// </summary>
    public record SupportRequestSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Only the store list needs creating; the other properties are values or strings.
        /// </summary>
        public SupportRequestSearchModel()
        {
            AvailableStores = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Nullable with the DateNullable UI hint, so the start of the range can be left empty.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        /// <summary>
        /// End of the range; also nullable, so either end can be open on its own.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
        public string SearchText { get; set; }

        /// <summary>
        /// Store chosen from AvailableStores, labelled with the store name resource key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }

        /// <summary>
        /// Separate from AvailableStores; setting it does not empty that list.
        /// </summary>
        public bool HideStoresList { get; set; }

        #endregion
    }
}
