/*
 * Admin edit model for a general elevator cabin, holding its default texts, linked product and
 * manufacturer, dropdown options and per-language translations. The constructor creates the option
 * list, the locale list and a nested product search model, so none of them is null on a new
 * instance. Only Name, Description and EmergencyLighting have localized counterparts in
 * ElevGenCabinLocalizedModel.
 */
using FluentValidation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevGenCabinModel : BaseNopEntityModel, ILocalizedModel<ElevGenCabinLocalizedModel>
{
    #region Ctor

    public ElevGenCabinModel()
    {
        AvailableManufactureOf = new List<SelectListItem>();
        Locales = new List<ElevGenCabinLocalizedModel>();

        this.ElevGenCabinProductSearchModel = new ElevGenCabinProductSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin.EmergencyLighting")]
    public string EmergencyLighting { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin.InternalSize")]
    public string InternalSize { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
    public string ProductName { get; set; }

    /// <summary>
    /// The manufacturer's id and its display name are kept side by side and share one display label
    /// resource.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin.elev_manufacture_of")]
    public int ElevManufactureOfId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin.elev_manufacture_of")]
    public string ElevManufactureOf { get; set; }
    /// <summary>
    /// Option list for choosing ElevManufactureOfId, with each choice a SelectListItem.
    /// </summary>
    public IList<SelectListItem> AvailableManufactureOf { get; set; }
    
    public IList<ElevGenCabinLocalizedModel> Locales { get; set; }
    
    public ElevGenCabinProductSearchModel ElevGenCabinProductSearchModel { get; set; }

    #endregion

}
