/*
 * Declares the asynchronous contract for the admin models of elev_operation_method records: a
 * search model, a list model built from that search model, and an edit model built from one
 * entity.
 */
using System;
using System.Threading.Tasks;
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
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Each method returns a Task, so callers must await it before they read the model.
    /// </summary>
    public interface IElevOperationMethodModelFactory
    {
        Task<ElevOperationMethodSearchModel> PrepareElevOperationMethodSearchModelAsync(ElevOperationMethodSearchModel searchModel);

        /// <summary>
        /// Takes the same search model type the previous method returns, so one filter object
        /// drives the list.
        /// </summary>
        Task<ElevOperationMethodListModel> PrepareElevOperationMethodListModelAsync(ElevOperationMethodSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and is false unless the
        /// caller passes it.
        /// </summary>
        Task<ElevOperationMethodModel> PrepareElevOperationMethodModelAsync(ElevOperationMethodModel model, elev_operation_method elevOperationMethod, bool excludeProperties = false);
    }
}
