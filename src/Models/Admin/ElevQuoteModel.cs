/*
 * Holds the admin form data for one ElevQuote record: text fields, approval flags and a start/end
 * date pair, plus integer ids for the selected customer, employee, store, corporation and six
 * GalmeRen options. Each of those ids has a matching list of SelectListItem entries to pick from.
 * The constructor makes every collection an empty list, so the model can be enumerated before
 * anything fills it. Locales carries per-language variants through ILocalizedModel.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// Represents a ElevQuote model
    /// </summary>
    public record ElevQuoteModel : BaseNopEntityModel, ILocalizedModel<ElevQuoteLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Sets the localized list and all ten option lists to empty lists, not null, so a freshly
        /// built model can be rendered or iterated as is. Filling the lists is left to whoever
        /// builds the model, and since the setters are public a caller can still replace a list
        /// with null later.
        /// </summary>
        public ElevQuoteModel()
        {
            Locales = new List<ElevQuoteLocalizedModel>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableEmployees = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
            AvailableGalmeRenSupply = new List<SelectListItem>();
            AvailableGalmeRenInstall = new List<SelectListItem>();
            AvailableGalmeRenContractValue = new List<SelectListItem>();
            AvailableGalmeRenWarrenty = new List<SelectListItem>();
            AvailableGalmeRenMaintenance = new List<SelectListItem>();
            AvailableGalmeRenPreparationWork = new List<SelectListItem>();
        }

        #endregion Ctor

        public string ReturnUrl { get; set; }

        /// <summary>
        /// The EmailAddress data type marks the field as an address for display and input hints; on
        /// its own it does not validate the value.
        /// </summary>
        [DataType(DataType.EmailAddress)]
        [NopResourceDisplayName("Admin.ElevQuotes.Fields.Email")]
        public string Email { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum")]
        public string QuoteId { get; set; }

        public string StoreName { get; set; }

        public bool ShowStoreName { get; set; }

        public bool QuoteAutoNumber { get; set; }

        /// <summary>
        /// CustomerInfo and CustomerName are kept as separate strings; nothing in this type derives
        /// one from the other or from CustomerId.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Customer")]
        public string CustomerInfo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName")]
        public string CustomerName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer")]
        public bool ApprovedByCustomer { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner")]
        public bool ApprovedByOwner { get; set; }

        /// <summary>
        /// Both dates are plain DateTime values; the Utc suffix is only part of the name, and
        /// nothing here checks the DateTimeKind or that the end date follows the start date.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate")]
        public DateTime QouteStartDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate")]
        public DateTime QouteEndDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Name")]
        public string Title { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.HeaderTitle")]
        public string HeaderTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.Header")]
        public string Header { get; set; }

        /// <summary>
        /// Shares the CustomerName label key with CustomerName and AvailableCustomers. The id is
        /// the picked entry, and on a new model it is 0 until something sets it.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName")]
        public int CustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.CorporationName")]
        public int CorporationId { get; set; }

        /// <summary>
        /// Each GalmeRen id pairs with the AvailableGalmeRen list of the same suffix. All six
        /// default to 0 on a new model, which may not match any Value in the list.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_supply")]
        public int GalmeRenSupplyId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_install")]
        public int GalmeRenInstallId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value")]
        public int GalmeRenContractValueId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_warrenty")]
        public int GalmeRenWarrentyId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_maintenance")]
        public int GalmeRenMaintenanceId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.galmeren_preparationwork")]
        public int GalmeRenPreparationWorkId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.StoreName")]
        public int StoreId { get; set; }

        /// <summary>
        /// Uses the same label key as CorporationId, so the list and its selected id show the same
        /// caption.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Fields.CorporationName")]
        public IList<SelectListItem> AvailableCorporations { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName")]
        public IList<SelectListItem> AvailableCustomers { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.EmployeeName")]
        public IList<SelectListItem>AvailableEmployees { get; set; }

        /// <summary>
        /// EmployeeId, EmployeeName and AvailableEmployees all use one EmployeeName label key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.EmployeeName")]
        public int EmployeeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Common.EmployeeName")]
        public string EmployeeName { get; set; }

        /// <summary>
        /// The store list and the six GalmeRen lists carry no display-name attribute, unlike the id
        /// fields they feed.
        /// </summary>
        public IList<SelectListItem> AvailableStores { get; set; }

        public IList<SelectListItem> AvailableGalmeRenSupply { get; set; }

        public IList<SelectListItem> AvailableGalmeRenInstall { get; set; }

        public IList<SelectListItem> AvailableGalmeRenContractValue { get; set; }

        public IList<SelectListItem> AvailableGalmeRenWarrenty { get; set; }

        public IList<SelectListItem> AvailableGalmeRenMaintenance { get; set; }

        public IList<SelectListItem> AvailableGalmeRenPreparationWork { get; set; }

        /// <summary>
        /// Because this is a record, value equality compares this list by reference, so two models
        /// with equal locale entries in different lists are not equal.
        /// </summary>
        public IList<ElevQuoteLocalizedModel> Locales { get; set; }
    }
}
