/*
 * Holds the filter values for the admin install list: a finished-status choice picked from a
 * select list, an optional creation-date range and free search text. BaseSearchModel supplies the
 * paging fields. The code that builds the page must fill AvailableGalmeRenInstallFinishedOptions
 * for the dropdown to offer any choices.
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
    /// Represents  GalmeRen search model
    /// </summary>
    public record GalmeRenInstallSearchModel : BaseSearchModel
    {
        #region Ctor

        public GalmeRenInstallSearchModel()
        {
            // Empty and never null until the options are filled in.
            AvailableGalmeRenInstallFinishedOptions = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Holds the chosen entry from AvailableGalmeRenInstallFinishedOptions as an int id, not a
        /// bool.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.GalmeRenInstallFinished")]
        public int SearchGalmeRenInstallFinishedId { get; set; }

        public IList<SelectListItem> AvailableGalmeRenInstallFinishedOptions { get; set; }

        /// <summary>
        /// Nullable and shown with the DateNullable editor, so either date may be left blank.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.List.SearchText")]
        public string SearchText { get; set; }

        #endregion
    }
}
