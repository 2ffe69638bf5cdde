/*
 * Admin edit models for one detail line of a preparation work. The main model links to its parent
 * through GalmeRenPreparationWorkId and holds the PreprationWork text and DisplayOrder. Its
 * Locales list holds per-language copies of the text.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenPreparationWorkDetailModel : BaseNopEntityModel, ILocalizedModel<GalmeRenPreparationWorkDetailLocalizedModel>
{
    #region Ctor

    public GalmeRenPreparationWorkDetailModel()
    {
        // Locales starts empty so per-language entries can be appended without a null check.
        Locales = new List<GalmeRenPreparationWorkDetailLocalizedModel>();
    }

    #endregion Ctor

    #region Properties

    /// <summary>
    /// Id of the parent preparation work; it has no display-name attribute, so no label resource is
    /// bound to it.
    /// </summary>
    public int GalmeRenPreparationWorkId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_preparationwork")]
    public string PreprationWork { get; set; }

    /// <summary>
    /// Reuses an existing admin label resource key rather than a plugin-specific one.
    /// </summary>
    [NopResourceDisplayName("Admin.Configuration.Countries.States.Fields.DisplayOrder")]
    public int DisplayOrder { get; set; }

    public IList<GalmeRenPreparationWorkDetailLocalizedModel> Locales { get; set; }

    #endregion Properties
}

/// <summary>
/// Only PreprationWork is translated; DisplayOrder and GalmeRenPreparationWorkId are shared by all
/// languages.
/// </summary>
public record GalmeRenPreparationWorkDetailLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies the language this translation of PreprationWork belongs to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_preparationwork")]
    public string PreprationWork { get; set; }
        
    #endregion Properties
}
