/*
 * Validates the admin receipt-report form: title, report date and contract must be filled, and
 * rules from the elev_receipt_report mapping are then added. Each failure shows its own localized
 * text.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevReceiptReportValidator : BaseNopValidator<ElevReceiptReportModel>
{
    public ElevReceiptReportValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        RuleFor(x => x.Title).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("plugins.fenrinia.ixtetia.admin.namerequired"));

        // If the date is a non-nullable DateTime, NotEmpty rejects its default value, so a date
        // the form never set fails.
        RuleFor(x => x.ReportDateUtc).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ReportDateUtcRequired"));

        // A non-nullable contract id left at 0 counts as empty and fails.
        RuleFor(x => x.ContractId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ContractRequired"));

        SetDatabaseValidationRules<elev_receipt_report>(mappingEntityAccessor);
    }
}
