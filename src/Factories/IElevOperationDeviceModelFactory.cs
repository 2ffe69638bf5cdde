/*
 * Declares the three awaited steps for operation device admin models. A search model is prepared
 * and then consumed by the list method, and an ElevOperationDeviceModel is filled from an
 * elev_operation_device entity. The same search model type links the first two calls.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevOperationDeviceModelFactory
    {
        Task<ElevOperationDeviceSearchModel> PrepareElevOperationDeviceSearchModelAsync(ElevOperationDeviceSearchModel searchModel);

        Task<ElevOperationDeviceListModel> PrepareElevOperationDeviceListModelAsync(ElevOperationDeviceSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false when a caller passes only the model and entity.
        /// </summary>
        Task<ElevOperationDeviceModel> PrepareElevOperationDeviceModelAsync(ElevOperationDeviceModel model, elev_operation_device elevOperationDevice, bool excludeProperties = false);
    }
}
