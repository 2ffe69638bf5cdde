/*
 * Declares the admin model steps for maintenance contract values and their detail rows. Values
 * follow a search, list and edit sequence. Detail rows are prepared in two ways, both returning
 * ElevMaintenanceContractValueDetailListModel. One takes only a detail search model, and the other
 * also takes the owning elev_maintenance_contract_value. A single detail is filled with its parent
 * value passed alongside it.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevMaintenanceContractValueModelFactory
    {
        /// <summary>
        /// Returns the detail search model type that both detail list methods accept.
        /// </summary>
        Task<ElevMaintenanceContractValueDetailSearchModel> PrepareElevMaintenanceContractValueDetailSearchModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel);

        Task<ElevMaintenanceContractValueListModel> PrepareElevMaintenanceContractValueListModelAsync(ElevMaintenanceContractValueSearchModel searchModel);

        Task<ElevMaintenanceContractValueSearchModel> PrepareElevMaintenanceContractValueSearchModelAsync(ElevMaintenanceContractValueSearchModel searchModel);

        /// <summary>
        /// Needs only the detail search model. Unlike
        /// PrepareElevMaintenanceContractValueDetailListModelAsync, it takes no parent value
        /// entity.
        /// </summary>
        Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel);

        Task<ElevMaintenanceContractValueModel> PrepareElevMaintenanceContractValueModelAsync(ElevMaintenanceContractValueModel model, elev_maintenance_contract_value elevMaintenanceContractValue, bool excludeProperties = false);

        /// <summary>
        /// The parent value entity is required here, so it has to be loaded before this call.
        /// </summary>
        Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel, elev_maintenance_contract_value elevMaintenanceContractValue);

        /// <summary>
        /// The arguments come in a fixed order: the model, the parent value, then the detail
        /// entity. excludeProperties is false when omitted.
        /// </summary>
        Task<ElevMaintenanceContractValueDetailModel> PrepareElevMaintenanceContractValueDetailModelAsync(ElevMaintenanceContractValueDetailModel model, elev_maintenance_contract_value elevMaintenanceContractValue, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, bool excludeProperties = false);
    }
}
