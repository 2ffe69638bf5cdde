/*
 * Holds one language's translated Name, Description and Body for a contract value form. LanguageId
 * selects the language, and the attributes supply the resource keys for the field labels.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using FluentValidation;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractValueLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords")]
        public string Description { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.Body")]
        public string Body { get; set; }
    }
}
