/*
 * Validates a GalmeRenIntroDuctionModel by requiring Name and Body and then applying length limits
 * read from the galmeren_introduction mapping. The two required-field rules use different resource
 * keys, so an empty Name and an empty Body produce distinct messages.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class GalmeRenIntroDuctionValidator : BaseNopValidator<GalmeRenIntroDuctionModel>
    {
        #region Ctor

        public GalmeRenIntroDuctionValidator(ILocalizationService localizationService,
            IMappingEntityAccessor mappingEntityAccessor,
            CustomerSettings customerSetting)
        {
            RuleFor(model => model.Name).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

            // If Body is a string, a value holding only whitespace fails too, because NotEmpty
            // treats it as empty.
            RuleFor(model => model.Body).NotEmpty().WithMessageAwait(localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroDuctionRequired"));

            // Adds length limits from the galmeren_introduction mapping, so overlong text fails
            // here.
            SetDatabaseValidationRules<Domain.galmeren_introduction>(mappingEntityAccessor);
        }


        #endregion
    }
}
