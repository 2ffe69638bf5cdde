/*
 * Carries one warranty record between the admin pages and the plugin: its default-language name,
 * description and body, a translated copy per language in Locales, and its coverage terms. The
 * coverage terms are machine years, other-parts months, optional start and end dates, and two
 * completion flags.
 */
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
/// <summary>
/// Represents a GalmeRenWarranty model
/// </summary>
public record GalmeRenWarrentyModel : BaseNopEntityModel, ILocalizedModel<GalmeRenWarrentyLocalizedModel>
{
    #region Ctor

    public GalmeRenWarrentyModel()
    {
        // Starts Locales as an empty list rather than null, so code can add or loop over language
        // entries without a null check.
        Locales = new List<GalmeRenWarrentyLocalizedModel>();
    }

    #endregion Ctor

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    public IList<GalmeRenWarrentyLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnMachineYears")]
    public int WarrentyOnMachineYears { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnOtherPartsMonths")]
    public int WarrentyOnOtherPartsMonths { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate")]
    public DateTime? WarrentyStartDateUtc { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate")]
    public DateTime? WarrentyEndDateUtc { get; set; }
    /// <summary>
    /// Nullable flags keep "not set" (null) apart from false; unlike the other fields, these two
    /// have no display-name resource.
    /// </summary>
    public bool? WarrentyOnMachineFinished  { get; set; }
    public bool? WarrentyOnOtherPartsFinished { get; set; }


    #endregion Properties
}
