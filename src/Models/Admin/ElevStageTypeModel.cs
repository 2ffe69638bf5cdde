/*
 * Edits a stage type in the admin area: a base Name and FullDescription, a Locales list of
 * per-language translations, and a nested search model whose only own value is a stage type id.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a elev_stage type model
/// </summary>
public record ElevStageTypeModel : BaseNopEntityModel, ILocalizedModel<ElevStageTypeLocalizedModel>
{
    #region Ctor

    public ElevStageTypeModel()
    {
        // Both are created here so neither is null on a new model; Locales starts empty until
        // entries are added for each language.
        Locales = new List<ElevStageTypeLocalizedModel>();
        ElevStageTypeProductSearchModel = new ElevStageTypeProductSearchModel();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }

    public IList<ElevStageTypeLocalizedModel> Locales { get; set; }

    public ElevStageTypeProductSearchModel ElevStageTypeProductSearchModel { get; set; }

    #endregion
}
