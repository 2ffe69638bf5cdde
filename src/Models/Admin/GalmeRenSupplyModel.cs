/*
 * Admin view model for a supply record. It holds the default-language texts alongside per-language
 * copies in Locales, and adds scheduling fields: a period length in days, start and end dates, and
 * a finished flag.
 */
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenSupplyModel : BaseNopEntityModel, ILocalizedModel<GalmeRenSupplyLocalizedModel>
{
    #region Ctor

    public GalmeRenSupplyModel()
    {
        // Starts Locales empty rather than null, so code that fills or binds translations can add
        // entries without a null check.
        Locales = new List<GalmeRenSupplyLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }
    public IList<GalmeRenSupplyLocalizedModel> Locales { get; set; }

    #endregion
    
    #region Заявки на комплектующие

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.SupplyPeriodDays")]
    public int SupplyPeriodDays { get; set; }

    /// <summary>
    /// Nullable, so a record may have no end date; the start date below works the same way.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate")]
    public DateTime? SupplyEndDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.InstallFinished")]
    public bool SupplyFinished { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate")]
    public DateTime? SupplyStartDateUtc { get; set; }

    #endregion
}
