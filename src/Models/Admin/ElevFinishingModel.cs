/*
 * Admin edit model for an elevator finishing. It holds the default name and full description, plus
 * one ElevFinishingLocalizedModel per language that carries translated copies of the same two
 * fields.
 */
using FluentValidation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents an elevator finishing model
/// </summary>
public record ElevFinishingModel : BaseNopEntityModel, ILocalizedModel<ElevFinishingLocalizedModel>
{
    #region Ctor

    public ElevFinishingModel()
    {
        // Starts empty so that a freshly constructed model has a non-null Locales list.
        Locales = new List<ElevFinishingLocalizedModel>();
    }

    #endregion

    #region Properties
   
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }
   
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }
    public IList<ElevFinishingLocalizedModel> Locales { get; set; }

    #endregion
}
