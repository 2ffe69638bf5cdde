/*
 * Builds the admin view models for stage resume records: a search model with dropdown lists, a
 * paged grid list model, and a single-record edit model. The search and edit paths fill their
 * dropdowns through the shared admin model factory. The list path turns the user's date filter
 * into UTC bounds and asks the resume service for one page of records. It then maps each record
 * and looks up its stage type name and resume reason name one at a time. The factory keeps no
 * state between calls beyond its injected services.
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
    /// <summary>
    /// Represents the elev stage resume model factory.
    /// </summary>
    public class ElevStageResumeModelFactory : IElevStageResumeModelFactory
    {
        #region Fields
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevResumeReasonService _elevResumeReasonService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageResumeService _elevStageResumeService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly IElevStageTypeService _elevStageTypeService;
        #endregion

        #region Ctor

        /// <summary>
        /// Every dependency arrives through the constructor and is stored unchanged in the readonly
        /// fields above, so each method below can assume they are set.
        /// </summary>
        public ElevStageResumeModelFactory(IElevStageTypeService elevStageTypeService,
            IElevResumeReasonService elevResumeReasonService,
            ILocalizationService localizationService,
            IElevAdminModelFactory elevAdminModelFactory,
            IElevStageDetailService elevStageDetailService,
            IElevStageResumeService elevStageResumeService,
            IDateTimeHelper dateTimeHelper)
        {
            _elevStageTypeService = elevStageTypeService;
            _elevResumeReasonService = elevResumeReasonService;
            _localizationService = localizationService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevStageDetailService = elevStageDetailService;
            _dateTimeHelper = dateTimeHelper;
            _elevStageResumeService = elevStageResumeService;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Prepare elev stage resume search model
        /// </summary>
        /// <param name="searchModel">Elev stage resume search model</param>
        /// <returns>Elev stage resume search model</returns>
        public virtual async Task<ElevStageResumeSearchModel> PrepareElevStageResumeSearchModelAsync(ElevStageResumeSearchModel searchModel)
        {
            // A null search model is rejected at once, because both dropdown lists and the page
            // size are written onto it.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available elev stage detail
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(searchModel.AvailableStageDetailNames, true);

            //prepare available elev resume reason
            await _elevAdminModelFactory.PrepareElevResumeResonAsync(searchModel.AvailableResumeReasons, true);

            // Runs after the dropdowns are filled, so the model returned to the view has both its
            // lists and its grid page size in place.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare elev stage resume list model
        /// </summary>
        /// <param name="searchModel">elev stage resume search model</param>
        /// <returns>elev stage resume list model</returns>
        public virtual async Task<ElevStageResumeListModel> PrepareElevStageResumeListModelAsync(ElevStageResumeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // The filter dates are entered in the current user's time zone and converted to UTC
            // before querying; a missing From date leaves the lower bound open.
            DateTime? startDateValue =  searchModel.CreatedOnFrom == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value,
                await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // One day is added after conversion so the whole chosen end day counts. For example,
            // picking the 10th as the end date gives a bound at the start of the 11th, so records
            // later on the 10th still fall inside.
            DateTime? endDateValue = searchModel.CreatedOnTo == null ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value,
                await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // The grid's page numbers start at 1 but the service takes a zero-based index, so page
            // 1 is sent as index 0.
            var elevStageResumees = await _elevStageResumeService.GetAllElevStageResumeAsync(
                stageId: searchModel.StageDetailId,
                resumeReasonId: searchModel.ResumeReasonId,
                createdFromUtc: startDateValue,
                createdToUtc: endDateValue,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevStageResumeListModel().PrepareToGridAsync(searchModel, elevStageResumees, () =>
            {
                // Each record on the page triggers its own lookups of the stage detail, stage type
                // and resume reason, so a page of N rows makes 3N service calls.
                return elevStageResumees.SelectAwait(async elevStageResume =>
                {
                    var elevStageResumeModel = elevStageResume.ToModel<ElevStageResumeModel>();
                    elevStageResumeModel.ResumeDateUtc = (DateTime)elevStageResume.ResumeDateUtc;
                    var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageResume.StageId);
                    // The displayed stage name comes from the stage type linked to the detail, not
                    // from the detail itself; if no type is found the name is left null.
                    var checklistName = (await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStageTypeId))?.Name;
                    elevStageResumeModel.StageName = checklistName;
                    // A resume reason id that matches no reason leaves the reason name null
                    // instead of failing.
                    elevStageResumeModel.ResumeReasonName = (await _elevResumeReasonService.GetElevResumeReasonByIdAsync(elevStageResume.ResumeReasonId))?.Name;
                    return elevStageResumeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev stage resume model
        /// </summary>
        /// <param name="model">elev stage resume model</param>
        /// <param name="elevStageResume">elev stage resume</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elev stage resume model</returns>
        public virtual async Task<ElevStageResumeModel> PrepareElevStageResumeModelAsync(ElevStageResumeModel model,
            elev_stage_resume elevStageResume, bool excludeProperties = false)
        {
            // With no entity, the given model is used as is and only its dropdowns are filled.
            if (elevStageResume != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model that is passed in is kept, so values already on it are not
                    // overwritten by the entity; the stage name is still refreshed below.
                    model = elevStageResume.ToModel<ElevStageResumeModel>();
                }
                //Prepare stage name
                var stageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageResume.StageId);
                var stageName = (await _elevStageTypeService.GetElevStageTypeByIdAsync(stageDetail.ElevStageTypeId))?.Name;
                model.StageName = stageName;
            }

            //Prepare available elev stage detail
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetailNames, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            // Both dropdowns are rebuilt on every call, each with the localized empty-item text as
            // its placeholder entry.
            await _elevAdminModelFactory.PrepareElevResumeResonAsync(model.AvailableResumeReasons, true,
                await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            
            return model;
        }

        #endregion
    }
}
