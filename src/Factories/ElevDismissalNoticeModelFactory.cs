/*
 * Builds the admin view models for dismissal notices and their detail lines: search models with
 * dropdown options, paged grid lists, the edit model with localized titles and selectable
 * corporations, employees, contracts and elevators, and a product picker for adding detail lines.
 * Each search model is prepared first with its dropdowns and page size. The matching list method
 * then reads the submitted criteria back, queries the services and maps the entities to grid rows.
 * The edit model binds its embedded detail search model to the notice, so the detail grid on that
 * page can be filled by the detail list method. Department is encoded as 0 for any or none, 1 for
 * maintenance and 2 for install, and is mapped to and from the entity's boolean flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Common;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Holds only the injected services below. Every method works on the model it receives or
    /// creates and returns it for rendering.
    /// </summary>
    public class ElevDismissalNoticeModelFactory : IElevDismissalNoticeModelFactory
    {

        #region Fields

        private readonly IElevDismissalNoticeService _elevDismissalNoticeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevDismissalNoticeDetailService _elevDismissalNoticeDetailService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IProductService _productService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevDismissalNoticeModelFactory(
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IElevCorporationService elevCorporationService,
            IProductService productService,
            IElevDismissalNoticeService elevDismissalNoticeService,
            IElevAdminModelFactory elevAdminModelFactory,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevDismissalNoticeDetailService elevDismissalNoticeDetailService)
        {
            _customerService = customerService;
            this._dateTimeHelper = dateTimeHelper;
            this._elevCorporationService = elevCorporationService;
            this._productService = productService;
            this._baseAdminModelFactory = baseAdminModelFactory;
            this._elevAdminModelFactory = elevAdminModelFactory;
            this._elevDismissalNoticeService = elevDismissalNoticeService;
            this._localizationService = localizationService;
            this._localizedModelFactory = localizedModelFactory;
            this._elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the notice Id onto the detail search model so that the detail grid shown with the
        /// notice is tied to that notice. It also sets the standard grid page size. Both arguments
        /// are required, and a null in either throws.
        /// </summary>
        protected virtual ElevDismissalNoticeDetailSearchModel PrepareElevDismissalNoticeDetailSearchModel(ElevDismissalNoticeDetailSearchModel searchModel, elev_dismissal_notice elevDismissalNotice)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevDismissalNotice == null)
                throw new ArgumentNullException(nameof(elevDismissalNotice));

            //prepare the model
            searchModel.ElevDismissalNoticeId = elevDismissalNotice.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }
        /// <summary>
        /// Prepares the popup product picker by filling the category, manufacturer, store, vendor
        /// and product type dropdowns. It uses the popup grid page size rather than the standard
        /// one.
        /// </summary>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare available categories
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

            //prepare available manufacturers
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

            //prepare available vendors
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

            //prepare available product types
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            //prepare page parameters
            searchModel.SetPopupGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Runs a product search from the picker's filters. The grid's Page is 1-based while the
        /// service takes a 0-based index, so Page 1 becomes pageIndex 0. Single category and
        /// manufacturer ids are wrapped in one-element lists. A product type id of 0 is sent as
        /// null, meaning no type filter. showHidden includes products hidden from the storefront.
        /// </summary>
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get products
            var products = await _productService.SearchProductsAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                showHidden: true);

            // The service already returns one page, so the grid takes its paging data from that
            // result. Each product is mapped straight to ProductModel with no extra fields.
            return new AddProductListModel().PrepareToGrid(searchModel, products, () =>
            {
                //prepare grid model
                return products.Select(product =>
                {
                    //fill in model values from the entity
                    var productModel = product.ToModel<ProductModel>();
                    return productModel;
                });
            });
        }

        public virtual async Task<ElevDismissalNoticeSearchModel> PrepareElevDismissalNoticeSearchModelAsync(ElevDismissalNoticeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Value 0 is the "no department filter" entry.
            // PrepareElevDismissalNoticeListModelAsync turns 0 into a null filter, 1 into
            // maintenance and 2 into install.
            searchModel.AvailableFromWhatDeparmentOptions.Add(new SelectListItem { Value = "0", Text = "---" });

            searchModel.AvailableFromWhatDeparmentOptions.Add(
                new SelectListItem
                {
                    Value = "1",
                    Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.MaintenanceDepartmentOpthion")
                });
            searchModel.AvailableFromWhatDeparmentOptions.Add(
                    new SelectListItem
                    {
                        Value = "2",
                        Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.InstallDepartmentOpthion")
                    });

            //prepare available corporations

            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);
            // Must run after the corporation list is filled, because SelectionIsNotPossible
            // inspects the items just added.
            searchModel.HideCorporationList = searchModel.AvailableCorporations.SelectionIsNotPossible();
            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<ElevDismissalNoticeListModel> PrepareElevDismissalNoticeListModelAsync(ElevDismissalNoticeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Dates entered in the admin's current time zone are converted to UTC before they are
            // compared with stored creation times. A null bound stays null and adds no limit.
            DateTime? createdOnFromValue = (searchModel.CreatedOnFrom == null) ? null
               : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The upper bound is moved one day forward, so notices created later on the chosen end
            // day can still fall inside the range. For example, an end date of the 10th becomes
            // the UTC equivalent of the start of the 11th.
            DateTime? createdToFromValue = (searchModel.CreatedOnTo == null) ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // 0 gives null, so both departments match. 1 gives true, meaning maintenance. Any
            // other non-zero value, such as 2, gives false, meaning install. The query below asks
            // for every match with pageSize int.MaxValue, and ToPagedList then cuts out the
            // requested page in memory.
            bool? fromMaintananceDeparment
                = searchModel.SearchFromWhatDeparmentId != 0 ? (bool?)(searchModel.SearchFromWhatDeparmentId == 1) : null;

            //get elevDismissalNotice
            var elevDismissalNotices = (await _elevDismissalNoticeService.GetAllElevDismissalNoticesAsync(corporationId: searchModel.SearchCorporationId,
                fromMaintenanceDeparment: fromMaintananceDeparment,
                createdFromUtc: createdOnFromValue,
                createdToUtc: createdToFromValue,
                title: searchModel.SearchTitle,
                pageIndex: 0,
                pageSize: int.MaxValue)).ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevDismissalNoticeListModel().PrepareToGridAsync(searchModel, elevDismissalNotices, () =>
            {
                //fill in model values from the entity
                return elevDismissalNotices.SelectAwait(async elevDismissalNotice =>
                {
                    //fill in model values from the entity
                    var elevDismissalNoticeModel = elevDismissalNotice.ToModel<ElevDismissalNoticeModel>();
                    elevDismissalNoticeModel.NoticeDate = elevDismissalNotice.NoticeDate.Value;
                    // The corporation is looked up separately for each row. If it no longer
                    // exists, CorporateName is null.
                    elevDismissalNoticeModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevDismissalNotice.CorporationId))?.Name;
                    // The department label is chosen from the entity's boolean flag: true shows
                    // the maintenance text and false shows the install text.
                    elevDismissalNoticeModel.DeparmentName = elevDismissalNotice.FromMaintenanceDeparment
                        ? await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.MaintenanceDepartmentOpthion")
                        : await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.InstallDepartmentOpthion");
                    var requester = await _customerService.GetCustomerByIdAsync(elevDismissalNotice.NoticeRequesterId);
                    // Shows the requester's username when it is non-empty and otherwise the email.
                    // If no customer has that Id, the name is null.
                    elevDismissalNoticeModel.NoticeRequesterName = !string.IsNullOrEmpty(requester?.Username) ? requester?.Username : requester?.Email;
                    return elevDismissalNoticeModel;
                });
            });

            return model;
        }
        /// <summary>
        /// Builds the create or edit model. When a notice is given, the model is filled from it,
        /// unless a model was passed in. The dropdowns are always rebuilt, because select lists are
        /// not carried back with posted values. excludeProperties keeps an existing Locales
        /// collection instead of rebuilding it.
        /// </summary>
        public virtual async Task<ElevDismissalNoticeModel> PrepareElevDismissalNoticeModelAsync(ElevDismissalNoticeModel model,
            elev_dismissal_notice elevDismissalNotice, bool excludeProperties = false)
        {
            // Stays null for a new notice, so the localized models are built without loading any
            // stored per-language title.
            Func<ElevDismissalNoticeLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevDismissalNotice != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A model is created from the entity only when none was passed in, so a
                    // supplied model keeps its own field values.
                    model = elevDismissalNotice.ToModel<ElevDismissalNoticeModel>();
                    // Converts the boolean department flag to the dropdown values used below: true
                    // becomes 1 for maintenance, and false becomes 2 for install.
                    model.FromMaintenanceDeparmentId = elevDismissalNotice.FromMaintenanceDeparment ? 1 : 2;
                }

                // Runs even when a model was passed in, so the detail grid stays bound to this
                // notice's Id.
                PrepareElevDismissalNoticeDetailSearchModel(model.ElevDismissalNoticeDetailSearchModel, elevDismissalNotice);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask for the stored translation for that language
                    // only, without falling back to the default title.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevDismissalNotice, entity => entity.Title, languageId, false, false);
                };
            }

            // The edit form uses the "All" label for value 0, where the search form shows "---".
            // Values 1 and 2 match the department mapping above.
            model.AvailableFromDeparments.Add(new SelectListItem { Value = "0", Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All") });
            model.AvailableFromDeparments.Add(new SelectListItem { Value = "1", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.MaintenanceDepartmentOpthion") });
            model.AvailableFromDeparments.Add(new SelectListItem { Value = "2", Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_dismissal_notice.InstallDepartmentOpthion") });

            //prepare available corporations, employees, contracts and elevators

            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            // The same employee source fills five separate lists, one for each role dropdown on
            // the form. Each list gets its own empty first item.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableNoticeRequester, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableManagerOfNoticeRequester, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountsDepartmentRepresentative, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountsDepartmentReviewer, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableRecipient, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContract, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevator, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            // When excludeProperties is true, the existing Locales are left untouched, so
            // localized values already on the model are not replaced.
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Lists the detail lines of one notice. All lines are fetched by notice Id and then paged
        /// in memory with the search model's page and size. A null search model or notice throws.
        /// </summary>
        public virtual async Task<ElevDismissalNoticeDetailListModel> PrepareElevDismissalNoticeDetailListModelAsync(ElevDismissalNoticeDetailSearchModel searchModel,
            elev_dismissal_notice elevDismissalNotice)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevDismissalNotice == null)
                throw new ArgumentNullException(nameof(elevDismissalNotice));

            //get elevDismissalNotice
            var elevDismissalNoticeDetails = (await _elevDismissalNoticeDetailService
                .GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(elevDismissalNotice.Id))
                .ToPagedList(searchModel);


            //prepare list model
            var model = await new ElevDismissalNoticeDetailListModel().PrepareToGridAsync(searchModel, elevDismissalNoticeDetails, () =>
            {
                //fill in model values from the entity
                return elevDismissalNoticeDetails.SelectAwait(async elevDismissalNoticeDetail =>
                {
                    //fill in model values from the entity
                    var model = elevDismissalNoticeDetail.ToModel<ElevDismissalNoticeDetailModel>();
                    // The product is fetched for each row. If it has been deleted, ProductName is
                    // null.
                    var product = await _productService.GetProductByIdAsync(model.ProductId); 
                    model.ProductName = product?.Name;
                    // The total is computed for display rather than read from the entity: a
                    // quantity of 3 at a unit price of 12.50 gives 37.50.
                    model.Total = model.Quantity * model.UnitPrice;
                    return model;
                });
            });

            return model;
        }
        #endregion
    }
}
