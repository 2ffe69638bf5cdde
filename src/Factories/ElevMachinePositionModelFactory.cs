/*
 * Builds the admin view models for elev_machine_position records: a search model with grid paging,
 * a paged grid list and an edit model with per-language values. The list path pages entities
 * through IElevMachinePositionService and maps each one to a model whose Name and FullDescription
 * pass through IHtmlFormatter. The edit path keeps a caller-supplied model or maps one from the
 * entity, then builds Locales from each language's stored Name and FullDescription.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public class ElevMachinePositionModelFactory : IElevMachinePositionModelFactory
{
    #region Fields
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IElevMachinePositionService _elevMachinePositionService;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IHtmlFormatter _htmlFormatter;
    private readonly IAddressService _addressService;
    private readonly ICustomerService _customerService;
    #endregion
	#region Ctor
    public ElevMachinePositionModelFactory(IBaseAdminModelFactory baseAdminModelFactory, ILocalizationService localizationService, ILocalizedModelFactory localizedModelFactory, IElevMachinePositionService elevMachinePositionService, IElevAdminModelFactory elevAdminModelFactory, IHtmlFormatter htmlFormatter, IAddressService addressService, ICustomerService customerService)
    {
        _customerService = customerService;
        _addressService = addressService;
        _htmlFormatter = htmlFormatter;
        _baseAdminModelFactory = baseAdminModelFactory;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _elevMachinePositionService = elevMachinePositionService;
        _elevAdminModelFactory = elevAdminModelFactory;
    }
    #endregion
    #region Methods

    /// <summary>
    /// Only applies the grid page size. Nothing is awaited, so the model is returned as a completed
    /// task.
    /// </summary>
    public virtual Task<ElevMachinePositionSearchModel> PrepareElevMachinePositionSearchModelAsync(ElevMachinePositionSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));
        
        //prepare page parameters
        searchModel.SetGridPageSize();
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// The grid's Page is 1-based while the service takes a 0-based index, so Page 1 asks for index
    /// 0 and Page 3 for index 2. A null search model throws before any query runs.
    /// </summary>
    public virtual async Task<ElevMachinePositionListModel> PrepareElevMachinePositionListModelAsync(ElevMachinePositionSearchModel searchModel)
    {
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get ElevMachinePositions
        var elevMachinePositiones = await _elevMachinePositionService.GetAllElevMachinePositionsAsync(
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);
        //prepare grid model
        var model = new ElevMachinePositionListModel().PrepareToGrid(searchModel, elevMachinePositiones, () =>
        {
            // The projection is deferred: each entity is mapped and formatted only when
            // PrepareToGrid enumerates this sequence.
            return elevMachinePositiones.Select(elevMachinePosition =>
            {
                //fill in model values from the entity
                var elevMachinePositionModel = elevMachinePosition.ToModel<ElevMachinePositionModel>();

                // Only the second flag, plain-text-to-HTML conversion, is on. Tag stripping, HTML,
                // BBCode, link resolution and nofollow stay off.
                elevMachinePositionModel.Name = _htmlFormatter.FormatText(elevMachinePosition.Name, false, true, false, false, false, false);
                // Formatted the same way as Name, so both grid columns render alike.
                elevMachinePositionModel.FullDescription = _htmlFormatter.FormatText(elevMachinePosition.FullDescription, false, true, false, false, false, false);

                return elevMachinePositionModel;
            });
        });

        return model;
    }

    /// <summary>
    /// A model passed in, such as one posted back, is kept instead of being rebuilt from the
    /// entity. When the entity is null and excludeProperties is false, the caller must supply a
    /// non-null model, because Locales is set on it.
    /// </summary>
    public virtual async Task<ElevMachinePositionModel> PrepareElevMachinePositionModelAsync(ElevMachinePositionModel model, elev_machine_position elevMachinePosition, bool excludeProperties = false)
    {
        // Left null when there is no entity, so the locale models get no stored Name or
        // FullDescription.
        Func<ElevMachinePositionLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevMachinePosition != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                model = elevMachinePosition.ToModel<ElevMachinePositionModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false flags request exactly this language's stored value with no
                // fallback, so an untranslated field stays empty in that language's tab.
                locale.Name = await _localizationService.GetLocalizedAsync(elevMachinePosition, entity => entity.Name, languageId, false, false);
                locale.FullDescription = await _localizationService.GetLocalizedAsync(elevMachinePosition, entity => entity.FullDescription, languageId, false, false);
            };
        }

        // Passing true skips building Locales and leaves whatever the model already holds.
        if (!excludeProperties)
        {
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        }

        return model;
    }
    #endregion
}
