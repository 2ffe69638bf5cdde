/*
 * Admin edit model for a resume reason. It holds the default Name and description, plus a Locales
 * list with one translated entry per language. The entity Id comes from BaseNopEntityModel.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a ElevResumeReason model
/// </summary>
public record ElevResumeReasonModel : BaseNopEntityModel, ILocalizedModel<ElevResumeReasonLocalizedModel>
{
    #region Ctor

    public ElevResumeReasonModel()
    {
        // Starting with an empty list lets per-language entries be added without a null check.
        Locales = new List<ElevResumeReasonLocalizedModel>();
    }

    #endregion

    #region Properties
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDesription { get; set; }
    public IList<ElevResumeReasonLocalizedModel> Locales { get; set; }
    #endregion
}
