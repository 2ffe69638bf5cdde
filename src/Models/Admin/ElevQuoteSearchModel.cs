/*
 * Carries the filters for the admin quote list together with the dropdown choices that render
 * them. Each int Search...Id holds the value picked from its matching Available... list. The two
 * nullable dates bound the creation date range. The Hide... flags let a view leave out the store
 * or corporation filter.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a quote search model
    /// </summary>
    public partial record ElevQuoteSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Every option list starts empty rather than null, so a view can enumerate it and setup
        /// code can add items to it without a null check.
        /// </summary>
        public ElevQuoteSearchModel()
        {
            AvailableApprovedByCustomerOptions = new List<SelectListItem>();
            AvailableApprovedByOwnerOptions = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Declared as a string rather than a number, so model binding accepts any typed text
        /// instead of rejecting input that is not an integer.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum")]
        public string QuoteId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }
        public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }
        public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// Both date bounds are nullable, so a blank field binds to null instead of a required
        /// date. The UIHint selects the DateNullable editor template.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerEmail")]
        public string CustomerEmail { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
        public string SearchText { get; set; }

        /// <summary>
        /// Set when the store dropdown should not be shown. SearchStoreId still binds and stays at
        /// the int default of 0 when nothing is posted for it.
        /// </summary>
        public bool HideStoresList { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }
        public bool HideCorporationList { get; set; }
        #endregion
    }
}
