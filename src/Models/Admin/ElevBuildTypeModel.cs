/*
 * Defines the back-office model for a build type and its per-language companion record, using the
 * same localized-model shape as the bank model: default Name and FullDescription, plus a Locales
 * list whose entries carry a LanguageId and translated values.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Représente le modèle d’un équipement / type d’ascenseur (ElevBuildType) utilisé dans le back-office.
/// </summary>
public record ElevBuildTypeModel : BaseNopEntityModel, ILocalizedModel<ElevBuildTypeLocalizedModel>
{
    #region Ctor
    public ElevBuildTypeModel()
    {
        // Starts empty rather than null, so localized entries can be appended without a null
        // check.
        Locales = new List<ElevBuildTypeLocalizedModel>();
    }
    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }

    public IList<ElevBuildTypeLocalizedModel> Locales { get; set; }
    #endregion
}

#region Localized Model
public record ElevBuildTypeLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }
}
#endregion
