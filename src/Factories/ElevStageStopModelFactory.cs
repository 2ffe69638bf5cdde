/*
 * Builds the admin view models for stage stop records: the search model with its filter dropdowns,
 * a paged grid of stops filtered by stage detail, stop reason and creation date, and the model for
 * a single stop. Dropdown lists are filled by the admin model factory, while stop rows come from
 * the stage stop service. Display names are resolved per record by looking up the stage detail,
 * then its stage type, and separately the stop reason. Date filters entered in the user's time
 * zone are converted to UTC before the query runs.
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
    public class ElevStageStopModelFactory : IElevStageStopModelFactory
    {
        #region Fields

        private readonly IDateTimeHelper _dateTimeHelper;

        private readonly IElevStageStopService _elevStageStopService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStopResonService _elevStopResonService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;

        private readonly ILocalizationService _localizationService;

        private readonly IElevStageTypeService _elevStageTypeService;
        #endregion

        #region Ctor

        public ElevStageStopModelFactory(
            IElevStageTypeService elevStageTypeService,
            ILocalizationService localizationService,
            IElevAdminModelFactory elevAdminModelFactory,
            IElevStageDetailService elevStageDetailService,
            IElevStopResonService elevStopResonService,
        IDateTimeHelper dateTimeHelper,
        IElevStageStopService elevStageStopService
        )
        {
            _elevStageTypeService = elevStageTypeService;
            _localizationService = localizationService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevStageDetailService = elevStageDetailService;
            _elevStopResonService = elevStopResonService;
            _dateTimeHelper = dateTimeHelper;
            _elevStageStopService = elevStageStopService;
        }
        #endregion
        #region Methods

        /// <summary>
        /// Prepare elev stage stop search model
        /// </summary>
        /// <param name="searchModel">Elev stage stop search model</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elev stage stop search model
        /// </returns>
        public virtual async Task<ElevStageStopSearchModel> PrepareElevStageStopSearchModelAsync(ElevStageStopSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));
            // Both filter lists are filled in place on the search model's own collections, so the
            // same instance is returned rather than a new one.
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(searchModel.AvailableStageDetailNames, true);
            await _elevAdminModelFactory.PrepareElevStopResonAsync(searchModel.AvailableStopReasons, true);
            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elev stage stop list model
        /// </summary>
        /// <param name="searchModel">Elev stage stop search model</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elev stage stop list model
        /// </returns>
        public virtual async Task<ElevStageStopListModel> PrepareElevStageStopListModelAsync(ElevStageStopSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters for filter
            var createdOnFromValue = !searchModel.CreatedOnFrom.HasValue ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The end date is moved forward one day after conversion, so stops created during the
            // chosen end day fall before the bound; for example, a To value of 10 March local
            // becomes 11 March in UTC terms. The query below also turns the one-based grid page
            // into the service's zero-based page index, so Page 1 maps to pageIndex 0.
            var createdOnToValue = !searchModel.CreatedOnTo.HasValue ? (DateTime?)null
                : _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);
            
            //get stage stops
            var elevStageStopes = await _elevStageStopService.GetAllElevStageStopAsync(
                stageDetailId: searchModel.StageDetailId,
                stopReasonId: searchModel.StopReasonId,
                createdFrom: createdOnFromValue,
                createdTo: createdOnToValue,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize
                );

            //prepare grid model
            var model = await new ElevStageStopListModel().PrepareToGridAsync(searchModel, elevStageStopes, () =>
            {
                //fill in model values from the entity
                return elevStageStopes.SelectAwait(async elevStageStop =>
                {
                    // Each row costs three extra service lookups (stage detail, stage type, stop
                    // reason) on top of the paged query.
                    var elevStageStopModel = elevStageStop.ToModel<ElevStageStopModel>();
                    // Every listed stop must have a stop date, because Value throws
                    // InvalidOperationException when StopDateUtc is null and the whole grid fails.
                    elevStageStopModel.StopDateUtc = elevStageStop.StopDateUtc.Value;

                    // The stage detail is dereferenced on the next line without a check, so a
                    // StageId that matches no detail throws; a missing stage type only leaves
                    // StageName null.
                    var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageStop.StageId);
                    var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStageTypeId);
                    elevStageStopModel.StageName = elevStageType?.Name;

                    // An unknown stop reason id leaves StopReasonName null instead of failing the
                    // row.
                    var elevStopReason = await _elevStopResonService.GetElevStopResonByIdAsync(elevStageStop.StopReasonId);
                    elevStageStopModel.StopReasonName = elevStopReason?.Name;

                    return elevStageStopModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev stage stop model
        /// </summary>
        /// <param name="model">Elev stage stop model</param>
        /// <param name="elevStageStop">Elev stage stop</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elev stage stop model
        /// </returns>
        public virtual async Task<ElevStageStopModel> PrepareElevStageStopModelAsync(ElevStageStopModel model, elev_stage_stop elevStageStop,  bool excludeProperties = false)
        {
            // Without an entity the given model passes through unchanged, so callers must then
            // supply a non-null model, since the dropdown calls below dereference it.
            if (elevStageStop != null)
            {  
                //fill in model values from the entity
                if (model == null)
                {
                    // A model supplied by the caller keeps all its values, and only StageName is
                    // refreshed from the entity; a new model is mapped from the entity only when
                    // none is given.
                    model = elevStageStop.ToModel<ElevStageStopModel>();
                }
                // As in the grid, a missing stage detail throws here while a missing stage type
                // just yields a null name.
                var elevStageDetail = await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageStop.StageId);
                var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStageTypeId);
                model.StageName = elevStageType?.Name;
            }

            // Unlike the search model, these lists receive the localized empty-item text, and they
            // are filled whether or not an entity was given, so both the create and edit paths get
            // populated dropdowns.
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetailNames, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevStopResonAsync(model.AvailableStopReasons, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            return model;
        }

        #endregion
    }
}
