/*
 * Declares the three awaited steps for machine room site admin models: preparing the search model,
 * listing from that search model, and filling an ElevMachineRoomSiteModel from an
 * elev_machine_room_site entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevMachineRoomSiteModelFactory
{
    Task<ElevMachineRoomSiteSearchModel> PrepareElevMachineRoomSiteSearchModelAsync(ElevMachineRoomSiteSearchModel searchModel);

    Task<ElevMachineRoomSiteListModel> PrepareElevMachineRoomSiteListModelAsync(ElevMachineRoomSiteSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false when a caller omits it.
    /// </summary>
    Task<ElevMachineRoomSiteModel> PrepareElevMachineRoomSiteModelAsync(ElevMachineRoomSiteModel model, elev_machine_room_site elevMachineRoomSite, bool excludeProperties = false);
}
