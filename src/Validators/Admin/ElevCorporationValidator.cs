/*
 * Validates the admin corporation form model before it is saved, using FluentValidation rules
 * built once in the constructor. The address, representative customer, email and two mobile fields
 * are required. The email also gets a format check. Both mobiles are checked as phone numbers
 * using the injected CustomerSettings. Rules derived from the database mapping of elev_corporation
 * are added last.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevCorporationValidator : BaseNopValidator<ElevCorporationModel>
    {
        public ElevCorporationValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // NotEmpty treats 0 as empty for an id, so AddressId = 0 fails here, and CustomerId
            // below follows the same rule.
            RuleFor(x => x.AddressId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.AddressRequired"));

            RuleFor(x => x.CustomerId)
              .NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.CorporateRepresentativeRequired"));

            RuleFor(x => x.Email).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.EmailRequired"));

            // This is a separate chain from the required check, so a blank email and a badly
            // formed one are reported under different messages.
            RuleFor(x => x.Email).EmailAddress().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.EnterValidEmailAddress"));

            RuleFor(x => x.Mobile)
                .NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.MobileRequired"));

            // The phone check uses the settings passed in, so changing CustomerSettings changes
            // which mobiles pass without touching this class; MailFunctionMobile below gets the
            // same pair of rules and messages.
            RuleFor(x => x.Mobile)
                .IsPhoneNumber(customerSetting)
                .WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.EnterValidMobileCompatibleWithRegularExpressionInCustomerSetting"));

            RuleFor(x => x.MailFunctionMobile)
                .NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.MobileRequired"));

            RuleFor(x => x.MailFunctionMobile)
                .IsPhoneNumber(customerSetting)
                .WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.EnterValidMobileCompatibleWithRegularExpressionInCustomerSetting"));
        
            // Adds rules from the database mapping of elev_corporation, such as column length
            // limits, after the form rules above.
            SetDatabaseValidationRules<elev_corporation>(mappingEntityAccessor);
        }
    }
}
