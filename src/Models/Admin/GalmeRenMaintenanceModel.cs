/*
 * Backs the admin edit form for a maintenance record. The base entity model supplies the Id, and
 * the top-level fields hold the default-language text together with the maintenance schedule and
 * finished flag. Locales holds per-language copies of Name, Description and Body only, so schedule
 * values are shared across languages.
 */
using System;
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenMaintenanceModel : BaseNopEntityModel, ILocalizedModel<GalmeRenMaintenanceLocalizedModel>
{
    #region Ctor

    public GalmeRenMaintenanceModel()
    {
        // Starts Locales as an empty list rather than null, so per-language entries can be added
        // directly.
        Locales = new List<GalmeRenMaintenanceLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// Holds one GalmeRenMaintenanceLocalizedModel per language, each matched by its LanguageId.
    /// </summary>
    public IList<GalmeRenMaintenanceLocalizedModel> Locales { get; set; }
    /// <summary>
    /// Main editable content of the GalmeRen Maintenance record.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    /// <summary>
    /// Flag defining whether this is and actual active record used.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.MaintenancePeriodDays")]
    public int MaintenanceMonths { get; set; }

    /// <summary>
    /// Nullable, so a record can be saved with no end date set.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.MaintenanceEndDateUtc")]
    public DateTime? MaintenanceEndDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.GalmeRenMaintenanceFinished")]
    public bool MaintenanceFinished { get; set; }

    /// <summary>
    /// Nullable like the end date, so a maintenance record can exist before any start date is set.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.MaintenanceStartDateUtc")]
    public DateTime? MaintenanceStartDateUtc { get; set; }



    #endregion
}
