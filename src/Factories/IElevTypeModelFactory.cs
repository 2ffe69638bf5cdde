/*
 * Declares the asynchronous contract for elev_type admin models: a search model, a list model
 * built from that search model, and an edit model built from one entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevTypeModelFactory
    {
        Task<ElevTypeSearchModel> PrepareElevTypeSearchModelAsync(ElevTypeSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so all list filters must travel in it.
        /// </summary>
        Task<ElevTypeListModel> PrepareElevTypeListModelAsync(ElevTypeSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and false unless the
        /// caller passes it.
        /// </summary>
        Task<ElevTypeModel> PrepareElevTypeModelAsync(ElevTypeModel model, elev_type elevType, bool excludeProperties = false);
    }
}
