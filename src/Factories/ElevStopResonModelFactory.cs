/*
 * Builds the admin view models for elev stop reason records: a search model for the grid, a paged
 * list model for that grid, and a single edit model with per-language values. The list path asks
 * IElevStopResonService for one page of entities and maps each with ToModel. It passes Name and
 * FullDesription through the HTML formatter, and PrepareToGrid then wraps the rows with the paging
 * data from the search model. The edit path fills the model from the entity when none is passed
 * in. Unless excludeProperties is set, it also builds the locale entries with a callback that
 * reads stored translations.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevStopResonModelFactory : IElevStopResonModelFactory
{
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;

    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevStopResonService _elevStopResonService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IAddressService _addressService;
    private readonly ICustomerService _customerService;

    public ElevStopResonModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IElevStopResonService elevStopResonService,
        IElevAdminModelFactory elevAdminModelFactory, 
        IHtmlFormatter htmlFormatter,
        IAddressService addressService,
        ICustomerService customerService)
    {
        _customerService = customerService;
        _addressService = addressService;
        _htmlFormatter = htmlFormatter;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevStopResonService = elevStopResonService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    /// <summary>
    /// Only sets the grid page size on the caller's model; nothing is loaded, so the same instance
    /// comes back in an already completed task.
    /// </summary>
    public virtual  Task<ElevStopResonSearchModel> PrepareElevStopResonSearchModelAsync(ElevStopResonSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }
    /// <summary>
    /// The grid sends a 1-based page number while the service takes a 0-based index, so page 1
    /// becomes index 0 with PageSize rows; PrepareToGrid then runs the mapping callback over that
    /// page.
    /// </summary>
    public virtual async Task<ElevStopResonListModel> PrepareElevStopResonListModelAsync(ElevStopResonSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get elev stop reasons
        var elevStopResones = await _elevStopResonService.GetAllElevStopResonsAsync(page:searchModel.Page - 1,
            pageSize:searchModel.PageSize);

        //prepare list model
        return new ElevStopResonListModel().PrepareToGrid(searchModel, elevStopResones, () =>
        {
            // Select is deferred, so the mapping and formatting run only when the returned
            // sequence is enumerated; each row is a fresh model built from its entity.
            return elevStopResones.Select(elevStopReson =>
            {
                //fill in model values from the entity
                var model = elevStopReson.ToModel<ElevStopResonModel>();

                //format text values
                model.Name = _htmlFormatter.FormatText(elevStopReson.Name, false, true, false, false, false, false);
                // Both text fields use the same flag set, of which only the second is true, so
                // Name and FullDesription are rendered alike in the grid.
                model.FullDesription = _htmlFormatter.FormatText(elevStopReson.FullDesription, false, true, false, false, false, false);
                return model;
            });
        });
    }
    public virtual async Task<ElevStopResonModel> PrepareElevStopResonModelAsync(ElevStopResonModel model,
       elev_stop_reason elevStopReson, bool excludeProperties = false)
    {
        // Stays null when no entity is given, so no stored translations are read for a new record.
        Func<ElevStopResonLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevStopReson != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in is kept unchanged; only a missing one is rebuilt from the
                // entity.
                model = elevStopReson.ToModel<ElevStopResonModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false arguments ask only for the translation stored for languageId, so
                // an untranslated field yields no value instead of the entity's own text.
                locale.Name = await _localizationService.GetLocalizedAsync(elevStopReson, entity => entity.Name, languageId, false, false);
                locale.FullDesription = await _localizationService.GetLocalizedAsync(elevStopReson, entity => entity.FullDesription, languageId, false, false);
                
            };
        }

        // With excludeProperties true, the Locales already on the model are kept and the
        // per-language lookups are skipped.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
        }

        return model;
    }
}
