/*
 * Builds the admin view models for maintenance cards and their visits from the plugin's entity
 * services and nopCommerce's customer, localization and generic-attribute services. The card
 * search model gets its dropdown options and grid size, and the list model queries cards with its
 * filters, pages them and turns each card into a row. Each row's customer name comes from the card
 * itself or else from one of its contracts. The card and visit edit models copy entity values,
 * load the customer's newest address attributes, fill employee and contract dropdowns and, unless
 * excluded, per-language locales. The visit grid reuses the parent card's customer lookup for
 * every row; apart from the injected services the class shares no state between calls.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    /// <summary>
    /// Represents the elev_maintenance_card model factory implementation
    /// </summary>
    public partial class ElevMaintenanceCardModelFactory : IElevMaintenanceCardModelFactory
    {
        #region Fields

        /// <summary>
        /// Injected collaborators, set once in the constructor and only read afterwards; the class
        /// keeps no other per-request data.
        /// </summary>
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;        
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IGenericAttributeService _genericAttributeService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevContractService _elevContractService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Ctor

        public ElevMaintenanceCardModelFactory(IElevMaintenanceContractService elevMaintenanceContractService,
            IElevDoorTypeService elevDoorTypeService, IDateTimeHelper dateTimeHelper, IGenericAttributeService genericAttributeService, 
            IElevContractService elevContractService, ICustomerService customerService, IElevGenElevatorService elevGenElevatorService,
            IElevAdminModelFactory elevAdminModelFactory, IElevMaintenanceCardService elevMaintenanceCardService,
            ILocalizationService localizationService,  ILocalizedModelFactory localizedModelFactory, IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory)
        {
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevDoorTypeService = elevDoorTypeService;
            _dateTimeHelper = dateTimeHelper;
            _genericAttributeService = genericAttributeService;
            _elevContractService = elevContractService;
            _customerService = customerService;
            _elevGenElevatorService = elevGenElevatorService;            
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        }

        #endregion        

        #region Utilities

        /// <summary>
        /// Prepare elev_maintenance_card visit search model
        /// </summary>
        /// <param name="searchModel">elev_maintenance_card visits search model</param>
        /// <param name="elevMaintenanceCard">elev_maintenance_card</param>
        /// <returns>elev_maintenance_card visit search model</returns>
        protected virtual ElevMaintenanceCardVisitsSearchModel PrepareElevMaintenanceCardVisitsSearchModel(ElevMaintenanceCardVisitsSearchModel searchModel, elev_maintenance_card elevMaintenanceCard)
        {
            // Both arguments are required, since the card id copied below is what ties the visit
            // grid to one card.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceCard == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCard));
                       
            // Later grid requests carry this id back, so the visit list model can load visits for
            // this card alone.
            searchModel.ElevMaintenanceCardId = elevMaintenanceCard.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare elev_maintenance_card search model
        /// </summary>
        /// <param name="searchModel">elev_maintenance_card search model</param>
        /// <returns>elev_maintenance_card search model</returns>
        public virtual async Task<ElevMaintenanceCardSearchModel> PrepareElevMaintenanceCardSearchModelAsync(ElevMaintenanceCardSearchModel searchModel)
        {
            // A null search model is rejected before any dropdown is filled.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //Add Options in dropdown Maintenance Type
            searchModel.AvailableMaintenanceTypOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });

            // Values 1 to 3 are the ids that reach the search model's maintenance type field when
            // a user picks a type.
            searchModel.AvailableMaintenanceTypOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.FreeMaintenance")
            });

            searchModel.AvailableMaintenanceTypOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.PaidMaintenance")
            });

            searchModel.AvailableMaintenanceTypOptions.Add(new SelectListItem
            {
                Value = "3",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.QuickMaintenance")
            });

            //Add Options in dropdown Maintenance Ended
            searchModel.AvailableMaintenanceEndedOptions.Add(new SelectListItem
            {
                Value = "0",
                Text = await _localizationService.GetResourceAsync("Admin.Catalog.Categories.List.SearchPublished.All")
            });

            // The ended dropdown offers 1 and 2, which the list model maps to true and false for
            // the ended filter.
            searchModel.AvailableMaintenanceEndedOptions.Add(new SelectListItem
            {
                Value = "1",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceOnlyEnded")
            });

            searchModel.AvailableMaintenanceEndedOptions.Add(new SelectListItem
            {
                Value = "2",
                Text = await _localizationService.GetResourceAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceOnlyNotEnded")
            });

            // Each dropdown is filled by the shared admin model factory, with true passed as the
            // second argument in all four calls.
            await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.AvailableInstallContracts, true);
            await _elevAdminModelFactory.PrepareElevMaintenanceContractAsync(searchModel.AvailableMaintenanceContracts, true);
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers, true);
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(searchModel.AvailableElevators, true);

            // Sets the grid's paging defaults on the search model before it reaches the view.
            searchModel.SetGridPageSize();

            return searchModel;
        }


        /// <summary>
        /// Prepare paged elev_maintenance_card list model
        /// </summary>
        /// <param name="searchModel">elev_maintenance_card search model</param>
        /// <returns>elev_maintenance_card list model</returns>
        public virtual async Task<ElevMaintenanceCardListModel> PrepareElevMaintenanceCardListModelAsync(ElevMaintenanceCardSearchModel searchModel)
        {
            // A null search model is rejected before any query runs.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter elev_maintenance_card
            var createdOnFrom = searchModel.CreatedOnFrom;
            // Moves the upper bound one day later, so a chosen end of the 10th is sent as the 11th
            // at the same time of day; a null end stays null through the ?. operator, and the
            // start bound is sent unchanged.
            var createdOnTo = searchModel.CreatedOnTo?.AddDays(1);
            // Picks the ended filter from the dropdown id: 1 gives true, 2 gives false, and any
            // other id, including the 0 "All" option, gives null.
            bool? searchMaintenanceEnded = searchModel.SearchMaintenanceEndedId == 1 ? true : searchModel.SearchMaintenanceEndedId == 2 ? false : null;
            bool? searchMaintenanceOnlyEnded = searchModel.SearchMaintenanceEndedId == 1 ? true : null;
            bool? searchMaintenanceOnlyNotEnded = searchModel.SearchMaintenanceEndedId == 2 ? true : null;
            bool? searchMaintenanceOnlyCanceled = searchModel.SearchMaintenanceEndedId == 3 ? true : null;

            //get elev_maintenance_card
            var cardsList = await _elevMaintenanceCardService.GetAllElevMaintenanceCardsAsync(customerId: searchModel.SearchCustomerId,
                installContractId: searchModel.SearchInstallContractId,
                maintenanceContractId: searchModel.SearchMaintenanceContractId,
                searchElevatorNum: searchModel.SearchElevatorNum,
                searchMaintenanceEnded: searchMaintenanceEnded,
                createdOnFrom: createdOnFrom,
                createdOnTo: createdOnTo,
                searchText: searchModel.SearchText);

            // Paging runs on the full filtered result, so the page count includes cards that the
            // projection below later drops.
            var elevMaintenanceCards = cardsList.ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevMaintenanceCardListModel().PrepareToGridAsync(searchModel, elevMaintenanceCards, () =>
            {
                // Runs once for each card on the current page, and the grid enumerates it; each
                // card can cost up to four awaited lookups (contract, customer, full name,
                // elevator).
                return elevMaintenanceCards.SelectAwait(async elevMaintenanceCard =>
                {
                    //fill in model values from the entity
                    var elevMaintenanceCardModel = elevMaintenanceCard.ToModel<ElevMaintenanceCardModel>();

                    //get customer
                    var customerId = 0;
                    // Customer sources are tried in a fixed order, and only the first one that
                    // applies is used: the card's own customer, then the install contract, then
                    // the maintenance contract. For example, a card with customer 5 and an install
                    // contract owned by customer 8 shows customer 5's name.
                    if (elevMaintenanceCard.CustomerId > 0)
                    {
                        customerId = elevMaintenanceCard.CustomerId;
                    }
                    else if (elevMaintenanceCard.InstallContractId != null && elevMaintenanceCard.InstallContractId > 0)
                    {
                        // The guard above makes the id positive, so the ?? 0 only turns the
                        // nullable id into an int; a contract that is not found leaves customerId
                        // at 0.
                        var outContract = await _elevContractService.GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId ?? 0);
                        customerId = outContract?.CustomerId ?? 0;
                    }
                    else if (elevMaintenanceCard.MaintenanceContractId != null && elevMaintenanceCard.MaintenanceContractId > 0)
                    {
                        // Reached only when the card has no customer and no positive install
                        // contract id; a missing contract again gives 0.
                        var outMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0);
                        customerId = outMaintenanceContract?.CustomerId ?? 0;
                    }

                    // A customer id of 0 means none of the three sources yielded a customer, which
                    // sends the card to the null branch.
                    if (customerId != 0)
                    {
                        var customer = await _customerService.GetCustomerByIdAsync(customerId);
                        // The name is looked up from the customer record, not copied from the card
                        // or its contract.
                        elevMaintenanceCardModel.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                    }
                    else
                    {
                        // A card with no resolvable customer yields null and is left out of the
                        // grid data below.
                        return null;
                    }

                    // A card with no elevator id asks for id 0, and when no elevator is found the
                    // name is left null instead of throwing.
                    var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevMaintenanceCard.ElevGenElevatorId ?? 0);
                    elevMaintenanceCardModel.ElevatorName = elevGenElevator?.Name;

                    // Both dates are formatted as stored, with no time zone conversion. The
                    // pattern gives a two-digit day, a month abbreviation from the current culture
                    // and a four-digit year, for example "05-Mar" followed by the year.
                    elevMaintenanceCardModel.MaintenanceStartDateString = elevMaintenanceCard.MaintenanceStartDateUtc.ToString("dd-MMM-yyyy");
                    elevMaintenanceCardModel.MaintenanceEndDateString = elevMaintenanceCard.MaintenanceEndDateUtc.ToString("dd-MMM-yyyy");                    

                    return elevMaintenanceCardModel;
                }).Where(cardModel => cardModel != null);
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_maintenance_card item model
        /// </summary>
        /// <param name="model">elev_maintenance_card item model</param>
        /// <param name="elevMaintenanceCard">elev_maintenance_card item</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elev_maintenance_card item model</returns>
        public virtual async Task<ElevMaintenanceCardModel> PrepareElevMaintenanceCardModelAsync(ElevMaintenanceCardModel model,
            elev_maintenance_card elevMaintenanceCard, bool excludeProperties = false)
        {
            //fill in model values from the entity
            if (elevMaintenanceCard != null)
            {
                //prepare model
                model ??= elevMaintenanceCard.ToModel<ElevMaintenanceCardModel>();
                // These two dates are copied even when the caller passed in a model, so the edit
                // form always shows the stored start and end dates.
                model.MaintenanceStartDateUtc = elevMaintenanceCard.MaintenanceStartDateUtc;
                model.MaintenanceEndDateUtc = elevMaintenanceCard.MaintenanceEndDateUtc;
                
                //get customer by maintainance card
                Nop.Core.Domain.Common.Address customerAddress = null;
                // Only the card's own customer id is used here, unlike the list rows that fall
                // back to contracts; with a customer id of 0 no address is loaded and the address
                // fields keep whatever the model already holds.
                if (elevMaintenanceCard.CustomerId > 0)
                {
                    var addresses = await _customerService.GetAddressesByCustomerIdAsync(elevMaintenanceCard.CustomerId);
                    // The most recently created address wins; a customer with no addresses leaves
                    // customerAddress null.
                    customerAddress = addresses.OrderByDescending(add => add.CreatedOnUtc).FirstOrDefault();
                }

                if (customerAddress != null)
                {
                    // Each value is a generic attribute stored on the address, not on the
                    // customer. A missing attribute comes back as the type's default, so absent
                    // coordinates read as 0 and a missing picture id as 0.
                    model.Address1 = await _genericAttributeService.GetAttributeAsync<string>(customerAddress, IxtetiaDefaults.Address1Attribute);
                    model.CustomerFirstName = await _genericAttributeService.GetAttributeAsync<string>(customerAddress, IxtetiaDefaults.CustomerFirstNameAttribute);
                    model.CustomerFamilyName = await _genericAttributeService.GetAttributeAsync<string>(customerAddress, IxtetiaDefaults.CustomerFamilyNameAttribute);
                    model.Latitude = await _genericAttributeService.GetAttributeAsync<decimal>(customerAddress, IxtetiaDefaults.AddressLatitudeAttribute);
                    model.Longitude = await _genericAttributeService.GetAttributeAsync<decimal>(customerAddress, IxtetiaDefaults.AddressLongitudeAttribute);
                    model.PictureId = await _genericAttributeService.GetAttributeAsync<int>(customerAddress, IxtetiaDefaults.AddressHomeEnterancePichAttribute);
                    model.CustomerEmail = await _genericAttributeService.GetAttributeAsync<string>(customerAddress, IxtetiaDefaults.AddressCustomerEmailAttribute);
                }

                // Fills in the nested visits grid model so the edit page can ask for this card's
                // visits.
                PrepareElevMaintenanceCardVisitsSearchModel(model.ElevMaintenanceCardVisitsSearchModel, elevMaintenanceCard);
            }

            // The dropdowns are prepared whether or not a card was passed, so a blank create form
            // gets them too. When the card is null, the caller must supply a non-null model,
            // because nothing else creates one.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnians, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableInstallContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevMaintenanceContractAsync(model.AvailableMaintenanceContracts, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            //define localized model configuration action
            Func<ElevMaintenanceCardLocalizedModel, int, Task> localizedModelConfiguration = null;
            // For a new card the configuration stays null, and the localized models are built with
            // no stored values.
            if (elevMaintenanceCard != null)
            {
                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both false flags make this return only the value saved for that language,
                    // without falling back to the default name, so untranslated languages show an
                    // empty field.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceCard, entity => entity.Name, languageId, false, false);
                };
            }

            // When excludeProperties is true the locales already on the model are kept, which
            // leaves posted locale values untouched.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        /// <summary>
        /// Prepare paged elev_maintenance_card visit list model
        /// </summary>
        /// <param name="searchModel">elev_maintenance_card visit search model</param>
        /// <param name="elevMaintenanceCard">elev_maintenance_card</param>
        /// <returns>elev_maintenance_card visit list model</returns>
        public virtual async Task<ElevMaintenanceCardVisitsListModel> PrepareElevMaintenanceCardVisitsListModelAsync(ElevMaintenanceCardVisitsSearchModel searchModel,
            elev_maintenance_card elevMaintenanceCard)
        {
            // Both the search model and the parent card are required; the card supplies the id
            // used to fetch visits and the customer for each row.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceCard == null)
                throw new ArgumentNullException(nameof(elevMaintenanceCard));

            // Loads the visits of this one card and pages them using the search model's page
            // settings.
            var elevMaintenanceCardVisits = await _elevMaintenanceCardService.GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(elevMaintenanceCard.Id);
            var elevMaintenanceCardVisitss = elevMaintenanceCardVisits.ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevMaintenanceCardVisitsListModel().PrepareToGridAsync(searchModel, elevMaintenanceCardVisitss, () =>
            {
                // Runs once for each visit on the current page, with a technician lookup and name
                // resolution for every row.
                return elevMaintenanceCardVisitss.SelectAwait(async elevMaintenanceCardVisits =>
                {
                    //fill in model values from the entity
                    var elevMaintenanceCardModel = elevMaintenanceCardVisits.ToModel<ElevMaintenanceCardVisitsModel>();
                    // Copies the nullable visit date, so a visit without a date stays null on the
                    // model.
                    elevMaintenanceCardModel.VisitDateUtc = elevMaintenanceCardVisits.VisitDateUtc != null ? elevMaintenanceCardVisits.VisitDateUtc.Value : null;
                    // The technician is looked up as a customer record by the visit's technician
                    // id.
                    var technician = await _customerService.GetCustomerByIdAsync(elevMaintenanceCardVisits.TechnicianId);

                    //get customer
                    var customerId = 0;
                    // The customer depends only on the parent card, so every row on a page
                    // resolves the same customer in the same order as the card list: the card's
                    // customer, then the install contract, then the maintenance contract.
                    if (elevMaintenanceCard.CustomerId > 0)
                    {
                        customerId = elevMaintenanceCard.CustomerId;
                    }
                    else if (elevMaintenanceCard.InstallContractId != null && elevMaintenanceCard.InstallContractId > 0)
                    {
                        var outContract = await _elevContractService.GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId ?? 0);
                        customerId = outContract?.CustomerId ?? 0;
                    }
                    else if (elevMaintenanceCard.MaintenanceContractId != null && elevMaintenanceCard.MaintenanceContractId > 0)
                    {
                        var outMaintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId ?? 0);
                        customerId = outMaintenanceContract?.CustomerId ?? 0;
                    }

                    
                    // Set before the customer check, so a row shows its technician even when no
                    // customer was found.
                    elevMaintenanceCardModel.TechnicianName = await _customerService.GetCustomerFullNameAsync(technician);
                    // Unlike the card list, a visit with no resolvable customer is still returned,
                    // with its customer name left unset.
                    if (customerId != 0)
                    {
                        var customer = await _customerService.GetCustomerByIdAsync(customerId);
                        elevMaintenanceCardModel.CustomerName = await _customerService.GetCustomerFullNameAsync(customer);
                    }

                    return elevMaintenanceCardModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_maintenance_card visit model
        /// </summary>
        /// <param name="model">elev_maintenance_card visits model</param>
        /// <param name="elevMaintenanceCard">elev_maintenance_card</param>
        /// <param name="elevMaintenanceCardVisits">elev_maintenance_card visit</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_maintenance_card visit model</returns>
        public virtual async Task<ElevMaintenanceCardVisitsModel> PrepareElevMaintenanceCardVisitsModelAsync(ElevMaintenanceCardVisitsModel model, elev_maintenance_card elevMaintenanceCard,
            elev_maintenance_card_visits elevMaintenanceCardVisits, bool excludeProperties = false)
        {
            // Stays null for a new visit, so the localized models are built without stored notes.
            Func<ElevMaintenanceCardVisitsLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevMaintenanceCardVisits != null)
            {
                //prepare model
                model ??= elevMaintenanceCardVisits.ToModel<ElevMaintenanceCardVisitsModel>();
                // Applied even when the caller passed a model, so the stored visit date replaces
                // any date the model held.
                model.VisitDateUtc = elevMaintenanceCardVisits.VisitDateUtc != null ? elevMaintenanceCardVisits.VisitDateUtc.Value : null;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // As with the card name, the false flags return only the notes saved for that
                    // language, with no fallback to the default value.
                    locale.Notes = await _localizationService.GetLocalizedAsync(elevMaintenanceCardVisits, entity => entity.Notes, languageId, false, false);
                };
            }

            // The parent card is read without a null check, so callers must always pass it. When
            // the visit is null, they must also pass a non-null model.
            model.ElevMaintenanceCardId = elevMaintenanceCard.Id;

            if (elevMaintenanceCardVisits == null)
            {                
                // A new visit starts with the current server local time as its visit date.
                model.VisitDateUtc = DateTime.Now;
            }

            // The technician dropdown is filled for both new and existing visits, with the
            // localized empty-item text as its first choice.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

            if (!excludeProperties)
            {
                // Skipped when excludeProperties is true, so locale values already on the model
                // are not overwritten.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion
    }
}
