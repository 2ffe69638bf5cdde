/*
 * Admin form model for an install record. BaseNopEntityModel supplies the record id. The plain
 * Name, Description and Body hold the base values, and Locales holds their per-language
 * translations through ILocalizedModel. The remaining fields cover the default-record flag, a
 * period in days, start and end dates, and whether the install is finished.
 */
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a GalmeRen Install
    /// </summary>
    public record GalmeRenInstallModel : BaseNopEntityModel, ILocalizedModel<GalmeRenInstallLocalizedModel>
    {
        #region Ctor

        public GalmeRenInstallModel()
        {
            // Starts as an empty list, never null, so locales can be added or iterated without a
            // null check.
            Locales = new List<GalmeRenInstallLocalizedModel>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string Description{ get; set; }

        public IList<GalmeRenInstallLocalizedModel> Locales { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
        public bool DefaultRecord { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.InstallPeriodDays")]
        public int InstallPeriodDays { get; set; }

        /// <summary>
        /// Nullable, so null means no end date has been set.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate")]
        public DateTime? InstallEndDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.InstallFinished")]
        public bool InstallFinished { get; set; }

        /// <summary>
        /// Nullable, so null means no start date has been set.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate")]
        public DateTime? InstallStartDateUtc { get; set; }

        #endregion
    }
}
