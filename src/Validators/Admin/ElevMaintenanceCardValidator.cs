/*
 * Validates the admin maintenance-card form model with FluentValidation, pulling each error
 * message from localized resources. The rules depend on three maintenance-type flags. At least one
 * of free, paid or quick must be set. Quick maintenance swaps the elevator id requirement for
 * customer name, mobile and address fields. Free maintenance needs an install contract and paid
 * maintenance needs a maintenance contract. Coordinates are checked for range, pairing and scale,
 * and column-based rules from the entity mapping are added last.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevMaintenanceCardValidator : BaseNopValidator<ElevMaintenanceCardModel>
    {
        public ElevMaintenanceCardValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor,CustomerSettings customerSetting)
        {
            // There is no NotEmpty rule here, so this rule only checks the format of an email that
            // is given and does not make the field required.
            RuleFor(x => x.CustomerEmail).EmailAddress().WithMessageAwait(localizationService.GetResourceAsync("Common.WrongEmail"));

            RuleFor(x => x.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));
            
            RuleFor(x => x.MaintenanceStartDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceStartDateUtcRequired"));

            RuleFor(x => x.MaintenanceEndDateUtc).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceEndDateUtcRequired"));

            // On a bool, NotEmpty means the flag must be true, and each rule fires only when the
            // other two flags are false. If all three are false, all three rules fail with the
            // same message. If any one flag is true, the other two rules are skipped and that flag
            // passes. Setting more than one flag is not rejected by these rules.
            RuleFor(x => x.FreeMaintenanceType).NotEmpty().When(xx => (!xx.PaidMaintenanceType && !xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceTypeRequired"));
            RuleFor(x => x.PaidMaintenanceType).NotEmpty().When(xx => (!xx.FreeMaintenanceType && !xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceTypeRequired"));
            RuleFor(x => x.QuickMaintenanceType).NotEmpty().When(xx => (!xx.PaidMaintenanceType && !xx.FreeMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceTypeRequired"));

            
            // The elevator id must be non-default for free and paid cards. Quick cards skip it
            // because they identify the customer through the fields that follow.
            RuleFor(x => x.ElevGenElevatorId).NotEmpty().When(xx=>!xx.QuickMaintenanceType).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.ElevatorIdRequired"));

            RuleFor(x => x.MaintenanceManagerId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceManagerIdRequired"));
            
            RuleFor(x => x.TechnianId).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.TechnianIdRequired"));

            RuleFor(x => x.ElevatorNum).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.ElevatorNumrequired"));
            
            
            // These four customer fields are required only when the quick flag is true, so free
            // and paid cards may leave them blank.
            RuleFor(x => x.Address1).NotEmpty().When(xx => (xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.AddressLine1Required"));
            
            RuleFor(x => x.CustomerFirstName).NotEmpty().When(xx => (xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.CustomerFirstNameRequired"));

            RuleFor(x => x.CustomerMobile).NotEmpty().When(xx => (xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.MobileRequired"));

            RuleFor(x => x.CustomerFamilyName).NotEmpty().When(xx => (xx.QuickMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.CustomerFamilyNameRequired"));
           
            // The contract rules match the type flags: install contract for free and maintenance
            // contract for paid. A card with both flags set needs both contracts.
            RuleFor(x => x.InstallContractId).NotEmpty().When(xx => (xx.FreeMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.InstallContractRequired"));

            RuleFor(x => x.MaintenanceContractId).NotEmpty().When(xx => (xx.PaidMaintenanceType)).WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.MaintenanceContractRequired"));

         
            // The range check is skipped for a null latitude, so an empty coordinate is allowed
            // here.
            RuleFor(model => model.Latitude).InclusiveBetween(-90, 90).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Latitude.InvalidRange"))
               .When(model => model.Latitude.HasValue);

            // This rule and its longitude twin enforce both coordinates or neither. For example,
            // longitude 51.4 with a null latitude fails here, and null for both passes every
            // coordinate rule.
            RuleFor(model => model.Latitude).Must(latitude => latitude.HasValue).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Latitude.IsNullWhenLongitudeHasValue"))
                .When(model => model.Longitude.HasValue);

            // Limits the value to 18 digits in total, with at most 12 of them after the decimal
            // point.
            RuleFor(model => model.Latitude).ScalePrecision(12, 18).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Latitude.InvalidPrecision"));

            RuleFor(model => model.Longitude).InclusiveBetween(-180, 180).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Longitude.InvalidRange"))
                .When(model => model.Longitude.HasValue);

            RuleFor(model => model.Longitude).Must(longitude => longitude.HasValue).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Longitude.IsNullWhenLatitudeHasValue"))
                .When(model => model.Latitude.HasValue);

            RuleFor(model => model.Longitude).ScalePrecision(12, 18).WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.PickupInStore.Fields.Longitude.InvalidPrecision"));

            // Adds rules built by mappingEntityAccessor from the column definitions of the
            // elev_maintenance_card mapping, on top of the explicit rules above.
            SetDatabaseValidationRules<elev_maintenance_card>(mappingEntityAccessor);
        }
    }
}
