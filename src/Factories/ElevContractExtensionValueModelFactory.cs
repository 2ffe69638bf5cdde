/*
 * Builds the admin view models for contract extension values and their installments. Search models
 * get a grid page size, and list models page the service results and map each entity to a model.
 * Edit models are filled from an entity when one is given, and also get dropdown lists and
 * per-language fields. The value edit model prepares its nested installments search model for the
 * current value, and the installments list and edit methods take that parent value as an argument.
 * Localized fields are read through a callback that is handed to the localized model factory.
 */
using System;
using System.Linq;
using Nop.Core;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elev contract extension value model factory
    /// </summary>
    public class ElevContractExtensionValueModelFactory : IElevContractExtensionValueModelFactory
    {
        #region Fields
        private readonly IElevContractExtensionValueService _elevContractExtensionValueService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
        
        private readonly IElevContractExtensionValueInstallmentsService _elevContractExtensionValueInstallmentsService;
        private readonly IElevStageService _elevStageService;

        #endregion

        #region Ctor

        /// <summary>
        /// Keeps each injected service for use by the preparation methods below.
        /// </summary>
        public ElevContractExtensionValueModelFactory(IElevStageService elevStageService,
            IElevAdminModelFactory elevAdminModelFactory,
            IElevContractExtensionValueService elevContractExtensionValueService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory, 
            IElevContractExtensionValueInstallmentsService elevContractExtensionValueInstallmentsService
        )
        {
            _elevStageService = elevStageService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevContractExtensionValueService = elevContractExtensionValueService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
            _elevContractExtensionValueInstallmentsService = elevContractExtensionValueInstallmentsService;
            
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Points the nested installments search model at one parent value and sets its page size.
        /// It changes and returns the same instance, and both arguments must be non-null.
        /// </summary>
        protected virtual ElevContractExtensionValueInstallmentsSearchModel PrepareElevContractExtensionValueInstallmentsSearchModel(ElevContractExtensionValueInstallmentsSearchModel searchModel,
            elev_contractextension_value elevContractExtensionValue)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevContractExtensionValue == null)
                throw new ArgumentNullException(nameof(elevContractExtensionValue));

            // Stores the parent Id on the search model. The installments list method does not read
            // this field; it takes the Id from the entity it is passed.
            searchModel.ElevContractExtensionValueId = elevContractExtensionValue.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only sets the page size, so it returns an already completed task to fit the async
        /// signature.
        /// </summary>
        public virtual Task<ElevContractExtensionValueSearchModel> PrepareElevContractExtensionValueSearchModelAsync(ElevContractExtensionValueSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            searchModel.SetGridPageSize();


            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevContractExtensionValueListModel> PrepareElevContractExtensionValueListModelAsync(ElevContractExtensionValueSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elev contract extension values
            var elevContractExtensionValues = (await _elevContractExtensionValueService.GetAllElevContractExtensionValuesAsync(
                searchModel.SearchTitle)).ToPagedList(searchModel);

            //prepare grid model
            var model = new ElevContractExtensionValueListModel().PrepareToGrid(searchModel, elevContractExtensionValues, () =>
            {
                // The projection is handed to PrepareToGrid as a delegate. Only entities on the
                // current page are mapped, each with the configured mapper.
                return elevContractExtensionValues.Select(elevContractExtensionValue =>
                {
                    return elevContractExtensionValue.ToModel<ElevContractExtensionValueModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// When an entity is given and no model is passed, the model is created from the entity. A
        /// model that is passed in is kept as is and not overwritten, so values already in it
        /// survive.
        /// </summary>
        public virtual async Task<ElevContractExtensionValueModel> PrepareElevContractExtensionValueModelAsync(ElevContractExtensionValueModel model,
            elev_contractextension_value elevContractExtensionValue, bool excludeProperties = false)
        {
            // Stays null when no entity is given. In that case no stored per-language values are
            // read for the locales.
            Func<ElevContractExtensionValueLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevContractExtensionValue != null)
            {
                //fill in model values from the entity
                model ??= elevContractExtensionValue.ToModel<ElevContractExtensionValueModel>();

                

                // Runs only for an existing value, because the installments grid needs the Id of a
                // saved parent.
                PrepareElevContractExtensionValueInstallmentsSearchModel(model.ElevContractExtensionValueInstallmentsSearchModel, elevContractExtensionValue);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false flags ask for the value stored for that language only. They
                    // prevent fallback to the entity's default text, so empty translations stay
                    // empty in the edit form.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.Description, languageId, false, false);
                    locale.WrittenPrice = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.WrittenPrice, languageId, false, false);
                };
            }


            // The dropdown lists are filled on every call, for new and existing records, even when
            // excludeProperties is true. The true flag is passed through to the admin model
            // factory.
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations,
                true);
            await _elevAdminModelFactory.PrepareElevContractExtensionAsync(model.AvailableElevContractExtensions,
                true);

            // With excludeProperties set, Locales are left untouched so the per-language values
            // already in the model are kept.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }


        // installment
        public virtual async Task<ElevContractExtensionValueInstallmentsListModel> PrepareElevContractExtensionValueInstallmentsListModelAsync(
            ElevContractExtensionValueInstallmentsSearchModel searchModel, elev_contractextension_value elevContractExtensionValue)
        {
            // Both the search model and the parent value are required. The parent's Id limits the
            // query to its own installments.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevContractExtensionValue == null)
                throw new ArgumentNullException(nameof(elevContractExtensionValue));

            // Loads every installment of the parent value, then keeps only the requested page.
            var elevContractExtensionValueInstallmentss =
                (await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(
                    elevContractExtensionValue.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = new ElevContractExtensionValueInstallmentsListModel().PrepareToGrid(searchModel, elevContractExtensionValueInstallmentss, () =>
            {
                // Maps only the installments on the current page to grid rows.
                return elevContractExtensionValueInstallmentss.Select(elevContractExtensionValueInstallments =>
                {
                    //fill in model values from the entity

                    return elevContractExtensionValueInstallments.ToModel<ElevContractExtensionValueInstallmentsModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Same pattern as the value edit model, but for one installment, and the parent value is
        /// needed as well.
        /// </summary>
        public virtual async Task<ElevContractExtensionValueInstallmentsModel> PrepareElevContractExtensionValueInstallmentsModelAsync(
            ElevContractExtensionValueInstallmentsModel model, elev_contractextension_value elevContractExtensionValue,
            elev_contractextension_value_installments elevContractExtensionValueInstallments, bool excludeProperties = false)
        {
            Func<ElevContractExtensionValueInstallmentsLocalizedModel, int, Task> localizedModelConfiguration = null;
            

            // The entity is copied into a new model only when no model was passed in. Otherwise
            // the given model is kept.
            if (elevContractExtensionValueInstallments != null)
            {
                //fill in model values from the entity
                model ??= elevContractExtensionValueInstallments.ToModel<ElevContractExtensionValueInstallmentsModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Reads the Name and PaymentCondition stored for each language, without
                    // fallback to the default text, as in the value edit model.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevContractExtensionValueInstallments, entity => entity.Name, languageId, false, false);
                    locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevContractExtensionValueInstallments, entity => entity.PaymentCondition, languageId, false, false);
                };
            }

           
            // Sets the parent Id for both new and existing installments, so a new installment gets
            // its link here. The parent value must not be null at this point.
            model.ElevContractExtensionValueId = elevContractExtensionValue.Id;

            // Skipping this keeps any locales already present on the model.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }
        #endregion
    }
}
