/*
 * Validates the header of a material request, requiring a title, a request date and references to
 * the contract, elevator, stage and requester. Each rule has its own localized message, and the
 * request entity's mapping rules are added afterwards.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;

using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public partial class ElevMaterialRequestValidator : BaseNopValidator<ElevMaterialRequestModel>
    {
        public ElevMaterialRequestValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            // Each GetResourceAsync call runs once, while the validator is being constructed, and
            // the resulting task supplies the message whenever the matching rule fails.
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.TitleRequired"));
            // For a DateTime, NotEmpty rejects only the default value, so any other date passes
            // with no range check.
            RuleFor(x => x.RequestDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.RequestDateUtcRequired"));
            RuleFor(x => x.ContractId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ContractIdRequired"));
            RuleFor(x => x.ElevGenElevatorId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.ElevGenElevatorIdRequired"));
            RuleFor(x => x.StageId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.StageIdRequired"));
            RuleFor(x => x.RequesterId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_material_request.RequesterIdRequired"));

            SetDatabaseValidationRules<elev_material_request>(mappingEntityAccessor);
        }
    }
}
