/*
 * Declares the admin model steps for maintenance cards and their visits. Cards follow a search,
 * list and edit sequence. Every visit method also takes the owning elev_maintenance_card, so the
 * card has to be loaded before its visits can be listed or a single visit prepared.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevMaintenanceCardModelFactory
    {
        Task<ElevMaintenanceCardSearchModel> PrepareElevMaintenanceCardSearchModelAsync(ElevMaintenanceCardSearchModel searchModel);

        Task<ElevMaintenanceCardListModel> PrepareElevMaintenanceCardListModelAsync(ElevMaintenanceCardSearchModel searchModel);

        Task<ElevMaintenanceCardModel> PrepareElevMaintenanceCardModelAsync(ElevMaintenanceCardModel model, elev_maintenance_card elevMaintenanceCard, bool excludeProperties = false);

        /// <summary>
        /// The card entity is required next to the visits search model.
        /// </summary>
        Task<ElevMaintenanceCardVisitsListModel> PrepareElevMaintenanceCardVisitsListModelAsync(ElevMaintenanceCardVisitsSearchModel searchModel, elev_maintenance_card elevMaintenanceCard);

        /// <summary>
        /// The arguments come in a fixed order: the model to fill, the parent card, then the visit
        /// entity. excludeProperties is false when omitted.
        /// </summary>
        Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model, elev_maintenance_card elevMaintenanceCard, elev_maintenance_card_visits elevMaintenanceCardVisits, bool excludeProperties = false);
    }
}
