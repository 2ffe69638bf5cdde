/*
 * Edit model for an external plate in the admin area: the base entity model supplies the
 * identifier, and the plate's own fields sit beside the id and name of a linked product. Locales
 * carries one translated copy of the text fields per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevGenExternalPlate model
/// </summary>
public record ElevGenExternalPlateModel : BaseNopEntityModel, ILocalizedModel<ElevGenExternalPlateLocalizedModel>
{
    #region Ctor

    public ElevGenExternalPlateModel()
    {
        // Starts Locales empty rather than null, so per-language entries can be added or iterated
        // without a null check.
        Locales = new List<ElevGenExternalPlateLocalizedModel>();
    }

    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// ProductId is a number shown under a product-number label, and ProductName has no
    /// per-language copy.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.Type")]
    public string Type { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.MainStop")]
    public string MainStop { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_external_plate.OtherStops")]
    public string OtherStops { get; set; }

    public IList<ElevGenExternalPlateLocalizedModel> Locales { get; set; }
    #endregion
}
