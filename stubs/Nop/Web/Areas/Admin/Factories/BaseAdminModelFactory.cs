// Stand-in for the Nop platform's admin base model factory: stores and product types from the stand-in's data, empty lists where it has none (Nop.Web).
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Services.Localization;
using Nop.Services.Stores;

namespace Nop.Web.Areas.Admin.Factories;

/// <summary>
/// Each list gets, when withSpecialDefaultItem, a first item with the value "0" (its text
/// defaultItemText, else a locale resource). The stand-in has no countries, states, categories,
/// manufacturers or vendors, so those lists hold only that item.
/// </summary>
public partial class BaseAdminModelFactory : IBaseAdminModelFactory
{
    private readonly ILocalizationService _localizationService;
    private readonly IStoreService _storeService;

    public BaseAdminModelFactory(ILocalizationService localizationService, IStoreService storeService)
    {
        _localizationService = localizationService;
        _storeService = storeService;
    }

    public virtual async Task PrepareStoresAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        foreach (var store in await _storeService.GetAllStoresAsync())
            items.Add(new SelectListItem { Value = store.Id.ToString(), Text = store.Name });

        await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
    }

    public virtual Task PrepareCountriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        return PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText ?? "Admin.Address.SelectCountry");
    }

    public virtual Task PrepareStatesAndProvincesAsync(IList<SelectListItem> items, int? countryId, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        return PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText ?? "Admin.Address.Other");
    }

    public virtual Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        return PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
    }

    public virtual Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        return PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
    }

    public virtual Task PrepareVendorsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        return PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
    }

    /// <summary>The ProductType values; an item's text is the resource "Enums.Nop.Core.Domain.Catalog.ProductType.{name}" where stored, else the name.</summary>
    public virtual async Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
    {
        ArgumentNullException.ThrowIfNull(items);
        foreach (var productType in Enum.GetValues<ProductType>())
        {
            var key = $"Enums.{typeof(ProductType).FullName}.{productType}";
            var text = await _localizationService.GetResourceAsync(key);
            items.Add(new SelectListItem { Value = ((int)productType).ToString(), Text = text == key ? productType.ToString() : text });
        }

        await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
    }

    /// <summary>Puts the "0" item first; its text is defaultItemText looked up as a resource, "Admin.Common.All" by default.</summary>
    protected virtual async Task PrepareDefaultItemAsync(IList<SelectListItem> items, bool withSpecialDefaultItem, string defaultItemText = null)
    {
        if (!withSpecialDefaultItem)
            return;

        var text = await _localizationService.GetResourceAsync(defaultItemText ?? "Admin.Common.All");
        items.Insert(0, new SelectListItem { Value = "0", Text = text });
    }
}
