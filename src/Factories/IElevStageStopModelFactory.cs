/*
 * Declares the asynchronous contract for elev_stage_stop admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System.Threading.Tasks;
using Nop.Data;
using System.Linq;
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevStageStopModelFactory
    {
        Task<ElevStageStopSearchModel> PrepareElevStageStopSearchModelAsync(ElevStageStopSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so all list filters must travel in it.
        /// </summary>
        Task<ElevStageStopListModel> PrepareElevStageStopListModelAsync(ElevStageStopSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and false unless the
        /// caller passes it.
        /// </summary>
        Task<ElevStageStopModel> PrepareElevStageStopModelAsync(ElevStageStopModel model, elev_stage_stop elevStageStop, bool excludeProperties = false);
    }
}
