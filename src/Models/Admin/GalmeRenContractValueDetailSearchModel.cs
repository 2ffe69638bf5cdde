/*
 * Holds the filter values and dropdown option lists for an admin grid search over the detail rows
 * of a single contract value record. As a record deriving from BaseSearchModel, it also inherits
 * the base search model's grid fields. The constructor creates every option list empty, so a view
 * can enumerate them before any of them are filled.
 */
#nullable enable
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractValueDetailSearchModel : BaseSearchModel
    {
        #region Ctro

        /// <summary>
        /// Giving each non-nullable list property an instance here also satisfies nullable analysis
        /// under the enabled context.
        /// </summary>
        public GalmeRenContractValueDetailSearchModel()
        {
            AvailablePaidOrNotOptions = new List<SelectListItem>();
            AvailableStagedOptions = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
        }

        #endregion Ctro

        #region Properties

        /// <summary>
        /// Has no display attribute, so it is carried rather than shown as a labelled field; it is
        /// 0 by default.
        /// </summary>
        public int GalmeRenContractValueId { get; set; }

        /// <summary>
        /// Its value is meant to match an item from AvailablePaidOrNotOptions; an unset filter
        /// binds as 0.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.SearchPaidOrNotId")]
        public int SearchPaidOrNotId { get; set; }

        public IList<SelectListItem> AvailablePaidOrNotOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.SearchStageDetails")]
        public int SearchStageId { get; set; }

        public IList<SelectListItem> AvailableStagedOptions { get; set; }

        /// <summary>
        /// The UIHint picks the DateNullable editor template, and null leaves this lower bound
        /// unset.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
        public string? SearchText { get; set; }

        /// <summary>
        /// The label comes from a CustomerName key, but the value is an id paired with
        /// AvailableCustomers.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        /// <summary>
        /// Neither hide flag is read or set in this model, and both default to false.
        /// </summary>
        public bool HideCorporationList { get; set; }

        public bool HideStoresList { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }

        #endregion Properties
    }
}
