/*
 * Declares the three awaited steps for "manufacture of" admin models. A search model is prepared,
 * and that same type is then passed to the list method. An ElevManufactureOfModel is filled from
 * an elev_manufacture_of entity. Each method returns a Task, so callers must await it before
 * reading the model.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Directory;
using Nop.Services.Security;
using Nop.Services.Stores;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;
using Nop.Services.Html;
using Nop.Services.Common;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Services.Customers;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevManufactureOfModelFactory
    {
        Task<ElevManufactureOfSearchModel> PrepareElevManufactureOfSearchModelAsync(ElevManufactureOfSearchModel searchModel);

        Task<ElevManufactureOfListModel> PrepareElevManufactureOfListModelAsync(ElevManufactureOfSearchModel searchModel);

        /// <summary>
        /// The model and the entity are separate arguments. excludeProperties defaults to false.
        /// </summary>
        Task<ElevManufactureOfModel> PrepareElevManufactureOfModelAsync(ElevManufactureOfModel model, elev_manufacture_of elevManufactureOf, bool excludeProperties = false);
    }
}
