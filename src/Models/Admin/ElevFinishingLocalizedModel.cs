/*
 * Holds one language's translated name and full description of an elevator finishing, as one
 * locale entry of the finishing edit model.
 */
using System.ComponentModel.DataAnnotations;
using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevFinishingLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Identifies which language these values belong to.
    /// </summary>
    public int LanguageId { get; set; }
 
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string FullDescription { get; set; }
}
