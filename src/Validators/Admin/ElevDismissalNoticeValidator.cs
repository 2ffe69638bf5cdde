/*
 * Validates the admin dismissal notice form: title, requester, notice date and corporation are
 * each required with their own localized message. Database mapping rules for elev_dismissal_notice
 * are added after them.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin
{
    public class ElevDismissalNoticeValidator : BaseNopValidator<ElevDismissalNoticeModel>
    {
        public ElevDismissalNoticeValidator(ILocalizationService localizationService, 
            Nop.Data.Mapping.IMappingEntityAccessor mappingEntityAccessor, CustomerSettings customerSetting)
        {
            // Whitespace-only titles fail as well as null or empty ones.
            RuleFor(x => x.Title).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("plugins.fenrinia.ixtetia.admin.TitleRequired"));

            // An id of 0 fails NotEmpty, so the requester, and the corporation below, must each be
            // set to a nonzero id.
            RuleFor(x => x.NoticeRequesterId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.NoticeRequesterRequired"));

            // NotEmpty rejects a null or default date, so an unfilled date field cannot pass.
            RuleFor(x => x.NoticeDate).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.NoticeDateRequired"));

            RuleFor(x => x.CorporationId).NotEmpty().WithMessageAwait(localizationService
                .GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.CorporationRequired"));

            // These mapping rules are added after the required checks and run alongside them on
            // every validation.
            SetDatabaseValidationRules<elev_dismissal_notice>(mappingEntityAccessor);
        }
    }
}
