/*
 * Admin edit models for an opening record. The main model holds the default-language Name,
 * Description and Body, plus a DefaultRecord flag. Locales holds one GalmeRenOpeningLocalizedModel
 * per language with translations of those three text fields.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenOpeningModel : BaseNopEntityModel, ILocalizedModel<GalmeRenOpeningLocalizedModel>
{
    #region Ctor

    public GalmeRenOpeningModel()
    {
        // Locales starts empty so per-language entries can be appended without a null check.
        Locales = new List<GalmeRenOpeningLocalizedModel>();
    }

    #endregion Ctor

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    public IList<GalmeRenOpeningLocalizedModel> Locales { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    /// <summary>
    /// DefaultRecord has no counterpart in the localized model, so one value applies to the record
    /// in every language.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }
    #endregion Properties
}

/// <summary>
/// Mirrors the three translatable text fields of GalmeRenOpeningModel; LanguageId says which
/// language these values belong to.
/// </summary>
public record GalmeRenOpeningLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }
    #endregion Properties
}
