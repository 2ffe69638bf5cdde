/*
 * Holds one language's translated name, description and emergency lighting text for a general
 * cabin; the cabin's other fields, such as internal size and product, have no translated form.
 */
using FluentValidation;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

public record ElevGenCabinLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.elev_gen_cabin.EmergencyLighting")]
    public string EmergencyLighting { get; set; }

}
