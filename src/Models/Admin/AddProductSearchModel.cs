/*
 * Holds the filter inputs and dropdown choices for a paged product grid, building on the paging
 * fields inherited from BaseSearchModel. Each Search property takes one chosen value, and the
 * matching Available list supplies the options a view can offer for it. The constructor makes sure
 * all five lists exist before anything fills them.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a product search model to add products to a parent entity
    /// </summary>
    public record AddProductSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Creates each option list empty rather than leaving it null, so code that adds items or
        /// loops over them works on a freshly built model.
        /// </summary>
        public AddProductSearchModel()
        {
            AvailableCategories = new List<SelectListItem>();
            AvailableManufacturers = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableVendors = new List<SelectListItem>();
            AvailableProductTypes = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Free-text filter whose label comes from the resource key in the attribute; it stays null
        /// until set.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchProductName")]
        public string SearchProductName { get; set; }

        /// <summary>
        /// Identifier picked from AvailableCategories; being an int, an unset value reads 0.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchCategory")]
        public int SearchCategoryId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchManufacturer")]
        public int SearchManufacturerId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchStore")]
        public int SearchStoreId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchVendor")]
        public int SearchVendorId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchProductType")]
        public int SearchProductTypeId { get; set; }

        /// <summary>
        /// Options for SearchCategoryId; since the type is a record, equality between two models
        /// compares list references, not list contents.
        /// </summary>
        public IList<SelectListItem> AvailableCategories { get; set; }

        public IList<SelectListItem> AvailableManufacturers { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }

        public IList<SelectListItem> AvailableVendors { get; set; }

        public IList<SelectListItem> AvailableProductTypes { get; set; }

        #endregion
    }
}
