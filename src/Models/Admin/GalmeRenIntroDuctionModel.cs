/*
 * Backs the admin edit form for an introduction record. The base entity model supplies the record
 * Id, and the top-level fields hold the default-language values. Locales holds per-language
 * entries of Name, Description and Body, and DefaultRecord is kept only at record level.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record GalmeRenIntroDuctionModel : BaseNopEntityModel, ILocalizedModel<GalmeRenIntroDuctionLocalizedModel>
{
    #region Ctor

    public GalmeRenIntroDuctionModel()
    {
        // Starts Locales as an empty list rather than null, so per-language entries can be added
        // without a null check.
        Locales = new List<GalmeRenIntroDuctionLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// Holds one GalmeRenIntroDuctionLocalizedModel per language, each matched by its LanguageId.
    /// </summary>
    public IList<GalmeRenIntroDuctionLocalizedModel> Locales { get; set; }

    #endregion
    /// <summary>
    /// Main editable content of the GalmeRen Introduction record.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    /// <summary>
    /// Flag defining whether this is and actual active record used.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }
}
