/*
 * Declares the admin model steps for generic elevators: search, list and edit models, plus the
 * search model for a product picker. The elevator search model that is prepared is the same type
 * the list method consumes. The edit model is filled from an elev_gen_elevator entity.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevGenElevatorModelFactory
{
    /// <summary>
    /// Among the picker steps, this interface declares only the search step. It uses the shared
    /// AddProductSearchModel type.
    /// </summary>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

    Task<ElevGenElevatorSearchModel> PrepareElevGenElevatorSearchModelAsync(ElevGenElevatorSearchModel searchModel);

    Task<ElevGenElevatorListModel> PrepareElevGenElevatorListModelAsync(ElevGenElevatorSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false when left out.
    /// </summary>
    Task<ElevGenElevatorModel> PrepareElevGenElevatorModelAsync(ElevGenElevatorModel model, elev_gen_elevator elevGenElevator, bool excludeProperties = false);
}
