/*
 * Carries the filter values and drop-down choices for an admin search over contracts, on top of
 * the paging fields that nopCommerce's BaseSearchModel supplies. Each integer Search…Id property
 * holds the value picked from its matching Available… list, and the date pair bounds the creation
 * date. The constructor fills every option list with an empty list, so code that builds the page
 * can add items without checking for null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevContractSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// All six option lists start empty rather than null, so adding items or rendering a list
        /// that received none does not throw.
        /// </summary>
        public ElevContractSearchModel()
        {
            AvailableApprovedByCustomerOptions = new List<SelectListItem>();
            AvailableApprovedByOwnerOptions = new List<SelectListItem>();
            AvailableQuotes = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Free-text filter on the contract number; unlike the integer filters it stays null when
        /// the field is left blank.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ContractNum")]
        public string ContractNum { get; set; }

        /// <summary>
        /// Holds the Value of the item chosen from AvailableApprovedByCustomerOptions, parsed to an
        /// int by model binding.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }

        public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }

        public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// Nullable so a blank date field binds to null instead of failing; the DateNullable hint
        /// selects the editor template that allows an empty date.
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
        /// Like HideCorporationList below, this only signals whether the store filter should be
        /// shown and holds no store data.
        /// </summary>
        public bool HideStoresList { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        /// <summary>
        /// Binds the Value of the item chosen from AvailableQuotes.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Quote.SearchQuote")]
        public int SearchQuouteId { get; set; }
        /// <summary>
        /// Quote list.
        /// </summary>
        public IList<SelectListItem> AvailableQuotes { get; set; }

        /// <summary>
        /// List stores.
        /// </summary>
        public IList<SelectListItem> AvailableStores { get; set; }

        /// <summary>
        /// List customers.
        /// </summary>
        public IList<SelectListItem> AvailableCustomers { get; set; }

        /// <summary>
        /// List corporations.
        /// </summary>
        public IList<SelectListItem> AvailableCorporations { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether corporation list should be hidden.
        /// </summary>
        public bool HideCorporationList { get; set; }

        #endregion

    }
}
