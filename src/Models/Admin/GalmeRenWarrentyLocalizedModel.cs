/*
 * Holds one language's translation of a warranty's name, description and body, the per-language
 * entry that the warranty editing model keeps in its Locales list.
 */
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a GalmeRenWarranty localized model
/// </summary>
public record GalmeRenWarrentyLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Ties these three translated values to a single language, so each entry in Locales should
    /// carry a distinct language.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
    public string Body { get; set; }

    #endregion Properties
}
