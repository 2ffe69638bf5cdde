/*
 * Defines the view models for the admin pages that manage elevator changed-parts assays.
 * ElevChangedPartsAssayModel holds one assay's header fields, the dropdown options for its form,
 * its per-language titles and a nested search model. That nested search model carries the assay id
 * used to list the assay's detail lines. Each detail line is an ElevChangedPartsAssayDetailModel
 * tied back to its assay by id. The models only hold data, and the code that fills them lives
 * elsewhere.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin

{

    #region Detail

    public partial record ElevChangedPartsAssayDetailModel : BaseNopEntityModel

    {

        #region Properties

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductId")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.ProductName")]
        public string ProductName { get; set; }

        /// <summary>
        /// Quantity, UnitPrice and Total are nullable, so an empty form field binds as null rather
        /// than zero, and code reading them must handle a missing value.
        /// </summary>
        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Quantity")]

        public decimal? Quantity { get; set; }



        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.UnitPrice")]

        public decimal? UnitPrice { get; set; }



        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.Total")]

        public decimal? Total { get; set; }



        [NopResourceDisplayName("Admin.Configuration.Countries.States.AssayDetail.DisplayOrder")]

        public int DisplayOrder { get; set; }



        /// <summary>
        /// Links the line to its parent assay and has no display name, so it is set by code and not
        /// shown as a labeled field.
        /// </summary>
        public int ElevChangedPartsAssayId { get; set; }

        #endregion

    }

    #endregion

    #region Search



    /// <summary>

    /// Represents an assay list model

    /// </summary>

    public partial record ElevChangedPartsAssayDetailSearchModel : BaseSearchModel

    {

        #region Properties

        /// <summary>
        /// Holds the parent assay id so a detail grid request can be limited to one assay's lines,
        /// while paging values come from BaseSearchModel.
        /// </summary>
        public int ElevChangedPartsAssayId { get; set; }

        #endregion

    }

    #endregion



    #region Details



    /// <summary>

    /// Represents an assay model

    /// </summary>

    public partial record ElevChangedPartsAssayModel : BaseNopEntityModel, ILocalizedModel<ElevChangedPartsAssayLocalizedModel>

    {

        #region Ctor



        /// <summary>
        /// Creates empty lists and the nested search model up front, so a new model can be rendered
        /// or bound without null checks, and callers fill the select lists before showing the form.
        /// </summary>
        public ElevChangedPartsAssayModel()

        {

            AvailableCorporates = new List<SelectListItem>();

            AvailableStatusReports = new List<SelectListItem>();

            Locales = new List<ElevChangedPartsAssayLocalizedModel>();

            ElevChangedPartsAssayDetailSearchModel = new ElevChangedPartsAssayDetailSearchModel();

        }



        #endregion



        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]

        public string Title { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.DismissalNoticeNum")]

        public string InvoiceNum { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CustomerApproved")]

        public bool CustomerApproved { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.ElevatorNum")]

        public string ElevatorNum { get; set; }



        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.AssayDate")]

        public DateTime AssayDate { get; set; }



        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.ExpireDate")]

        public DateTime ExpireDate { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.ElevStatusReportId")]

        public int ElevStatusReportId { get; set; }



        /// <summary>
        /// Display-only text for the report selected by ElevStatusReportId, with no display name
        /// attribute.
        /// </summary>
        public string StatusReportName { get; set; }



        public IList<SelectListItem> AvailableStatusReports { get; set; }



        /// <summary>
        /// Nullable, so an assay with no corporate selected binds as null rather than zero.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CorporateId")]

        public int? CorporateId { get; set; }



        public string CorporateName { get; set; }



        public IList<SelectListItem> AvailableCorporates { get; set; }



        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.CustomerName")]

        public string CustomerName { get; set; }



        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Region")]

        public string Region { get; set; }



        /// <summary>
        /// Holds one entry per language, and each entry pairs a LanguageId with a Title.
        /// </summary>
        public IList<ElevChangedPartsAssayLocalizedModel> Locales { get; set; }



        public ElevChangedPartsAssayDetailSearchModel ElevChangedPartsAssayDetailSearchModel { get; set; }



        #endregion

    }

    #endregion

    #region Localization
    public partial record ElevChangedPartsAssayLocalizedModel : ILocalizedLocaleModel

    {

        #region Properties

        /// <summary>
        /// Identifies which language the Title in this entry belongs to.
        /// </summary>
        public int LanguageId { get; set; }



        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Assay.Name")]

        public string Title { get; set; }

        #endregion

    }
    #endregion

}
