/*
 * Validates the admin materials-requisition form. Eleven fields must be filled: title, the
 * technician, installation engineer, store keeper and accountant ids, corporation, elevator count,
 * request date, contract, elevator and stage. Each rule has its own localized message under the
 * elev_stage_materials_requisition prefix, and rules from that entity's database mapping are added
 * last.
 */
using FluentValidation;
using Nop.Core.Domain.Customers;
using Nop.Data.Mapping;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Framework.Validators;

namespace Nop.Plugin.FenriNia.Ixtetia.Validators.Admin;

public class ElevStageMaterialsRequisitionValidator : BaseNopValidator<ElevStageMaterialsRequisitionModel>
{
    public ElevStageMaterialsRequisitionValidator(ILocalizationService localizationService, IMappingEntityAccessor mappingEntityAccessor
        , CustomerSettings customerSetting)
    {
        // Whitespace-only titles also fail, because NotEmpty treats blank strings as empty.
        RuleFor(x => x.Title).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.TitleRequired"));

        // These id rules share one pattern: a null id, or a non-nullable id left at 0, fails and
        // reports its own message.
        RuleFor(x => x.TechnicianId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.TechnicianIdRequired"));

        RuleFor(x => x.InstallationEngineerId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.InstallationEngineerIdRequired"));

        RuleFor(x => x.StoreKeeperId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.StoreKeeperIdRequired"));

        RuleFor(x => x.AccountantId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.AccountantIdRequired"));

        RuleFor(x => x.CorporationId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.CorporationIdRequired"));

        // NotEmpty rejects only the default value, so for an int count 0 fails while a negative
        // count passes; no range check is applied here.
        RuleFor(x => x.NumOfElevators).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.NumOfElevatorsRequired"));

        // A non-nullable request date left at default(DateTime) fails; any other date, past or
        // future, passes.
        RuleFor(x => x.RequestDateUtc).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.RequestDateUtcRequired"));

        RuleFor(x => x.ContractId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ContractIdRequired"));

        RuleFor(x => x.ElevGenElevatorId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.ElevGenElevatorIdRequired"));

        // Each message task here is created once, when the validator is constructed.
        RuleFor(x => x.StageId).NotEmpty().WithMessageAwait
            (localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_stage_materials_requisition.StageIdRequired"));

        SetDatabaseValidationRules<elev_stage_materials_requisition>(mappingEntityAccessor);
    }
}
