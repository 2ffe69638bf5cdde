/*
 * Checks a CreateSupportRequestModel: the message text must not be empty, and more rules come from
 * the database mapping of support_request.
 */
using FluentValidation;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Public;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Public
{
    public class CreateSupportRequestValidator : BaseNopValidator<CreateSupportRequestModel>
    {
        public CreateSupportRequestValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor)
        {
            RuleFor(x => x.MessageText).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Public.Fields.MessageText.Required"));

            // Adds rules taken from the columns mapped for support_request, such as length limits
            // on string properties whose names match the model's.
            SetDatabaseValidationRules<support_request>(mappingEntityAccessor);
        }
    }
}
