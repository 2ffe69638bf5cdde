/*
 * Declares the admin model steps for maintenance contracts and their conditions. Contracts follow
 * a search, list and edit sequence. Each condition method takes the owning
 * elev_maintenance_contract, so that contract must be loaded before its conditions can be listed
 * or edited. Two condition edit methods are declared with identical parameter lists and return
 * types.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevMaintenanceContractModelFactory
{
    /// <summary>
    /// The contract entity is a required second argument next to the condition search model.
    /// </summary>
    Task<ElevMaintenanceContractConditionListModel> PrepareElevMaintenanceContractConditionListModelAsync(ElevMaintenanceContractConditionSearchModel searchModel, elev_maintenance_contract elevMaintenanceContract);

    /// <summary>
    /// The arguments come in a fixed order: the model, the parent contract, then the condition
    /// entity. excludeProperties defaults to false.
    /// </summary>
    Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsync(ElevMaintenanceContractConditionModel model, elev_maintenance_contract elevMaintenanceContract, elev_maintenance_contract_condition elevMaintenanceContractCondition, bool excludeProperties = false);

    /// <summary>
    /// Takes the same arguments in the same order and returns the same model type as
    /// PrepareElevMaintenanceContractConditionModelAsync.
    /// </summary>
    Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsyncPrepareElevMaintenanceContractConditionModelAsync(ElevMaintenanceContractConditionModel model, elev_maintenance_contract elevMaintenanceContract, elev_maintenance_contract_condition elevMaintenanceContractCondition, bool excludeProperties = false);

    Task<ElevMaintenanceContractSearchModel> PrepareElevMaintenanceContractSearchModelAsync(ElevMaintenanceContractSearchModel searchModel);

    /// <summary>
    /// Takes the search model returned by PrepareElevMaintenanceContractSearchModelAsync.
    /// </summary>
    Task<ElevMaintenanceContractListModel> PrepareElevMaintenanceContractListModelAsync(ElevMaintenanceContractSearchModel searchModel);

    Task<ElevMaintenanceContractModel> PrepareElevMaintenanceContractModelAsync(ElevMaintenanceContractModel model, elev_maintenance_contract elevMaintenanceContract, bool excludeProperties = false);
}
