/*
 * Declares the asynchronous contract for elev_stage_resume admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevStageResumeModelFactory
    {
        Task<ElevStageResumeSearchModel> PrepareElevStageResumeSearchModelAsync(ElevStageResumeSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model returned by the previous method's type.
        /// </summary>
        Task<ElevStageResumeListModel> PrepareElevStageResumeListModelAsync(ElevStageResumeSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and false unless given.
        /// </summary>
        Task<ElevStageResumeModel> PrepareElevStageResumeModelAsync(ElevStageResumeModel model, elev_stage_resume elevStageResume, bool excludeProperties = false);
    }
}
