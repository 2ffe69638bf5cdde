/*
 * Declares the asynchronous contract for galmeren_maintenance admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenMaintenanceModelFactory
    {
        Task<GalmeRenMaintenanceSearchModel> PrepareGalmeRenMaintenanceSearchModelAsync(GalmeRenMaintenanceSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so all list filters must be carried in that object.
        /// </summary>
        Task<GalmeRenMaintenanceListModel> PrepareGalmeRenMaintenanceListModelAsync(GalmeRenMaintenanceSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and is false unless the
        /// caller passes it.
        /// </summary>
        Task<GalmeRenMaintenanceModel> PrepareGalmeRenMaintenanceModelAsync(GalmeRenMaintenanceModel model, galmeren_maintenance galmeRenMaintenance, bool excludeProperties = false);
    }
}
