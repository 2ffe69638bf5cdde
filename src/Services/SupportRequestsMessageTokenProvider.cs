/*
 * Extends the platform's message token provider with tokens for support requests, contracts,
 * maintenance contracts, instalment details, maintenance card visits, quotes and receipt reports.
 * Each Add...TokensAsync method appends keyed Token entries to a list the caller owns, and many of
 * them follow foreign keys through the injected services to reach the owning customer and add a
 * full-name token. Every such method ends by publishing an entity-tokens-added event with the same
 * list, so subscribers can append more tokens before the template is rendered. GetTokenGroups maps
 * this plugin's template names to the standard token groups and leaves all other templates to the
 * base class.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Routing;
using Nop.Core;
using Nop.Core.Domain;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Payments;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Services.Blogs;
using Nop.Services.Common;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Messages;
using Nop.Services.News;
using Nop.Services.Payments;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Orders;
using Nop.Services.Seo;
using Nop.Services.Vendors;
using Nop.Services.Shipping;
using Nop.Services.Stores;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Nop.Core.Events;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Represents the message token provider
    /// </summary>
    public class SupportRequestsMessageTokenProvider : MessageTokenProvider
    {
        #region Fields

        /// <summary>
        /// The subclass keeps its own reference to the publisher, the same instance also handed to
        /// the base constructor, so each Add method can raise the tokens-added event once its own
        /// tokens are in the list.
        /// </summary>
        private readonly IEventPublisher _eventPublisher;
        /// <summary>
        /// Used by every method that adds a CustomerFullName token: it loads the customer by id and
        /// then builds the full name from that customer.
        /// </summary>
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Loads a maintenance card by id so that a card visit can be traced to the card's
        /// CustomerId.
        /// </summary>
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        /// <summary>
        /// Loads the maintenance contract value that an elev_maintenance_contract_value_detail
        /// points to, the first link in that detail's chain to its customer.
        /// </summary>
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        /// <summary>
        /// Finds the maintenance contract that owns a given maintenance contract value id, which
        /// supplies the CustomerId for maintenance instalment tokens.
        /// </summary>
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        /// <summary>
        /// Finds the elev_contract that owns a given contract value id, used only when resolving
        /// the customer of a galmeren_contract_value_detail.
        /// </summary>
        private readonly IElevContractService _elevContractService;
        /// <summary>
        /// Loads the contract value that a galmeren_contract_value_detail points to, the first link
        /// in that detail's chain to its customer.
        /// </summary>
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        #endregion

        #region Ctor


        /// <summary>
        /// The first five parameters are this plugin's own services. All the others go unchanged
        /// and in the same order to the base constructor, whose signature they have to match;
        /// customerService and eventPublisher are also kept in fields here.
        /// </summary>
        public SupportRequestsMessageTokenProvider(
            IElevContractService elevContractService,
            IGalmeRenContractValueService galmeRenContractValueService,
            IElevMaintenanceContractService elevMaintenanceContractService,
            IElevMaintenanceContractValueService elevMaintenanceContractValueService,
            IElevMaintenanceCardService elevMaintenanceCardService,
            CatalogSettings catalogSettings,
            CurrencySettings currencySettings,
            IActionContextAccessor actionContextAccessor,
            IAddressAttributeFormatter addressAttributeFormatter,
            IAddressService addressService,
            IBlogService blogService,
            ICountryService countryService,
            ICurrencyService currencyService,
            ICustomerAttributeFormatter customerAttributeFormatter,
            ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IEventPublisher eventPublisher,
            IGenericAttributeService genericAttributeService,
            IGiftCardService giftCardService,
            IHtmlFormatter htmlFormatter,
            ILanguageService languageService,
            ILocalizationService localizationService,
            INewsService newsService,
            IOrderService orderService,
            IPaymentPluginManager paymentPluginManager,
            IPaymentService paymentService,
            IPriceFormatter priceFormatter,
            IProductService productService,
            IRewardPointService rewardPointService,
            IShipmentService shipmentService,
            IStateProvinceService stateProvinceService,
            IStoreContext storeContext,
            IStoreService storeService,
            IUrlHelperFactory urlHelperFactory,
            IUrlRecordService urlRecordService,
            IVendorAttributeFormatter vendorAttributeFormatter,
            IWorkContext workContext,
            MessageTemplatesSettings templatesSettings,
            PaymentSettings paymentSettings,
            StoreInformationSettings storeInformationSettings,
            TaxSettings taxSettings)
            : base(catalogSettings,
                  currencySettings,
                  actionContextAccessor,
                  addressAttributeFormatter,
                  addressService,
                  blogService,
                  countryService,
                  currencyService,
                  customerAttributeFormatter,
                  customerService,
                  dateTimeHelper,
                  eventPublisher,
                  genericAttributeService,
                  giftCardService,
                  htmlFormatter,
                  languageService,
                  localizationService,
                  newsService,
                  orderService,
                  paymentPluginManager,
                  paymentService,
                  priceFormatter,
                  productService,
                  rewardPointService,
                  shipmentService,
                  stateProvinceService,
                  storeContext,
                  storeService,
                  urlHelperFactory,
                  urlRecordService,
                  vendorAttributeFormatter,
                  workContext,
                  templatesSettings,
                  paymentSettings,
                  storeInformationSettings,
                  taxSettings)
        {
            _elevContractService = elevContractService;
            _galmeRenContractValueService = galmeRenContractValueService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            // Stored a second time, even though the base class receives it too, because the
            // methods below read it through this class's own private field.
            _customerService = customerService;
            _eventPublisher = eventPublisher;
        }

        #endregion
        #region Methods
        /// <summary>
        /// Adds support request tokens
        /// </summary>
        /// <param name="tokens">List of already added tokens</param>
        /// <param name="supportRequest">Support request</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task AddSupportRequestTokensAsync(IList<Token> tokens, support_request supportRequest)
        {
            // RouteUrlAsync comes from the base class and builds the URL for the named route with
            // the request id as a route value. The true flag on the Url token keeps the link from
            // being HTML-encoded when the template is rendered, whereas the Id token uses the
            // default encoding.
            var routeUrl = await RouteUrlAsync(routeName: IxtetiaDefaults.CustomerSupportRequestsViewRoute, routeValues: new { Id = supportRequest.Id });
            tokens.Add(new Token("support_request.Url", routeUrl, true));
            tokens.Add(new Token("support_request.Id", supportRequest.Id));

            //event notification
            await _eventPublisher.EntityTokensAddedAsync(supportRequest, tokens);
        }
        /// <summary>
        /// Gets the customer name by walking detail → maintenance contract value → maintenance
        /// contract → customer. Each lookup's result is read without a check, so the value record,
        /// its contract and that contract's customer must all exist before this is called. The Id
        /// token goes into the list first, before any lookup runs.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail galmeRenContractValueDetail)
        {
            tokens.Add(new Token("elev_maintenance_contract_value_detail.Id", galmeRenContractValueDetail.Id));
            var maintenanceContractValue = await _elevMaintenanceContractValueService.GetElevMaintenanceContractValueByIdAsync(galmeRenContractValueDetail.ElevMaintenanceContractValueId);
            // The contract is found by the id of the loaded value record rather than by the
            // detail's foreign key directly, so the value record has to be loaded in the step
            // before.
            var maintenanceContract = await _elevMaintenanceContractService.GetElevMaintenanceContractByMaintenanceContractValueIdAsync(maintenanceContractValue.Id);
            var Customer = await _customerService.GetCustomerByIdAsync(maintenanceContract.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_maintenance_contract_value_detail.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(galmeRenContractValueDetail, tokens);
        }
        /// <summary>
        /// Adds the visit's date and time as two separate tokens and then the full name of the
        /// customer who owns the card the visit belongs to.
        /// </summary>
        public virtual async Task AddMaintenanceCardVisitTokensAsync(IList<Token> tokens, elev_maintenance_card_visits elevMaintenanceCardVisits)
        {
            tokens.Add(new Token("elev_maintenance_card_visits.Id", elevMaintenanceCardVisits.Id));
            // A stored UTC visit time is converted to the server's local time zone before
            // formatting. When VisitDateUtc is null, the current server time is used instead, so
            // the token is never empty.
            var VisitDate = elevMaintenanceCardVisits.VisitDateUtc.HasValue ? elevMaintenanceCardVisits.VisitDateUtc.Value.ToLocalTime().ToString("dd-MM-yyyy") : DateTime.Now.ToString("dd-MM-yyyy");
            // "HH" is a 24-hour hour and "tt" appends the AM/PM designator, so a UTC value of
            // 14:05 on a server at UTC+2 yields "16:05 PM". The invariant culture keeps the
            // designator as AM/PM whatever the server culture is.
            var VisitTime = elevMaintenanceCardVisits.VisitDateUtc.HasValue ? elevMaintenanceCardVisits.VisitDateUtc.Value.ToLocalTime().ToString("HH:mm tt", CultureInfo.InvariantCulture) : DateTime.Now.ToString("HH:mm tt", CultureInfo.InvariantCulture);
            tokens.Add(new Token("elev_maintenance_card_visits.VisitDate", VisitDate));
            tokens.Add(new Token("elev_maintenance_card_visits.VisitTime", VisitTime));
            // The card has to exist, because its CustomerId is read directly to load the customer.
            var maintenanceCard = await _elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(elevMaintenanceCardVisits.ElevMaintenanceCardId);
            var Customer = await _customerService.GetCustomerByIdAsync(maintenanceCard.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_maintenance_card_visits.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevMaintenanceCardVisits, tokens);
        }
        /// <summary>
        /// Works like the maintenance detail version but along the other contract chain: detail →
        /// galmeren contract value → elev_contract → customer. All three records must exist,
        /// because none of the lookups is checked before its result is used.
        /// </summary>
        public virtual async Task AddContractValueDetailTokensAsync(IList<Token> tokens, galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            tokens.Add(new Token("galmeren_contract_value_detail.Id", galmeRenContractValueDetail.Id));
            var artContractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            var contract = await _elevContractService.GetElevContractByContractValueIdAsync(artContractValue.Id);
            var Customer = await _customerService.GetCustomerByIdAsync(contract.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("galmeren_contract_value_detail.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(galmeRenContractValueDetail, tokens);
        }
        /// <summary>
        /// Needs no lookups, because the caller passes the contract number in. The detail supplies
        /// the remaining values, so callers must resolve contractNum for the detail themselves
        /// before calling this.
        /// </summary>
        public virtual async Task AddContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, galmeren_contract_value_detail galmeRenContractValueDetail, string contractNum)
        {
            tokens.Add(new Token("galmeren_contract_value_detail.Id", galmeRenContractValueDetail.Id));
            // DueDate is formatted as stored, with no time-zone conversion, unlike the visit date
            // above.
            tokens.Add(new Token("galmeren_contract_value_detail.DueDate", galmeRenContractValueDetail.DueDate.ToString("dd-MM-yyyy")));
            // Payment is passed as a raw value with no price or currency formatting, so the
            // rendered text depends on how Token turns the value into a string.
            tokens.Add(new Token("galmeren_contract_value_detail.Payment", galmeRenContractValueDetail.Payment));
            // The key is written "contractNum" here and "ContractNum" in the maintenance variant
            // below, so templates must use each key exactly as it is spelled in its own method.
            tokens.Add(new Token("elev_contract.contractNum", contractNum));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(galmeRenContractValueDetail, tokens);
        }
        /// <summary>
        /// Mirrors the galmeren due-date method for maintenance contract instalments: Id, DueDate
        /// (dd-MM-yyyy), raw Payment, and the contract number supplied by the caller, all without
        /// any service lookups.
        /// </summary>
        public virtual async Task AddMaintenanceContractValueDetailDueDateExpirTokensAsync(IList<Token> tokens, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, string contractNum)
        {
            tokens.Add(new Token("elev_maintenance_contract_value_detail.Id", elevMaintenanceContractValueDetail.Id));
            tokens.Add(new Token("elev_maintenance_contract_value_detail.DueDate", elevMaintenanceContractValueDetail.DueDate.ToString("dd-MM-yyyy")));
            tokens.Add(new Token("elev_maintenance_contract_value_detail.Payment", elevMaintenanceContractValueDetail.Payment));
            tokens.Add(new Token("elev_maintenance_contract.ContractNum", contractNum));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevMaintenanceContractValueDetail, tokens);
        }
        /// <summary>
        /// The customer comes straight from the contract's CustomerId, which must refer to an
        /// existing customer for the name lookup to succeed.
        /// </summary>
        public virtual async Task AddMaintenanceContractTokensAsync(IList<Token> tokens, elev_maintenance_contract elevMaintenanceContract)
        {
            tokens.Add(new Token("elev_maintenance_contract.Id", elevMaintenanceContract.Id));
            var Customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_maintenance_contract.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevMaintenanceContract, tokens);
        }
        /// <summary>
        /// The customer comes straight from the report's CustomerId, and the name token is added
        /// after the Id token.
        /// </summary>
        public virtual async Task AddReceiptReportTokensAsync(IList<Token> tokens, elev_receipt_report elevReceiptReport)
        {
            tokens.Add(new Token("elev_receipt_report.Id", elevReceiptReport.Id));
            var Customer = await _customerService.GetCustomerByIdAsync(elevReceiptReport.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_receipt_report.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevReceiptReport, tokens);
        }
        /// <summary>
        /// The customer comes straight from the quote's CustomerId, which must refer to an existing
        /// customer.
        /// </summary>
        public virtual async Task AddQuoteTokensAsync(IList<Token> tokens, elev_quote elevQuote)
        {
            tokens.Add(new Token("elev_quote.Id", elevQuote.Id));
            var Customer = await _customerService.GetCustomerByIdAsync(elevQuote.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_quote.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevQuote, tokens);
        }
        /// <summary>
        /// The customer comes straight from the contract's CustomerId. The key "elev_contract.Id"
        /// is distinct from the "elev_contract.contractNum" key added by the galmeren due-date
        /// method.
        /// </summary>
        public virtual async Task AddContractTokensAsync(IList<Token> tokens, elev_contract elevContract)
        {
            tokens.Add(new Token("elev_contract.Id", elevContract.Id));
            var Customer = await _customerService.GetCustomerByIdAsync(elevContract.CustomerId);
            var CustomerFullName = await _customerService.GetCustomerFullNameAsync(Customer);
            tokens.Add(new Token("elev_contract.CustomerFullName", CustomerFullName));
            //event notification
            await _eventPublisher.EntityTokensAddedAsync(elevContract, tokens);
        }
        /// <summary>
        /// Get groups of allowed tokens for a certain message template
        /// </summary>
        /// <param name="messageTemplate">Message template</param>
        /// <returns>Groups of allowed tokens</returns>
        public override IEnumerable<string> GetTokenGroups(MessageTemplate messageTemplate)
        {
            // Matches the template name exactly, case-sensitively.
            // "support_request.NewSupportRequest" gets only store tokens, and each other listed
            // name gets both store and customer groups. Any other name, including one with a
            // single character changed, falls through to the base class's groups. The groups
            // returned here contain only the standard group names, not the custom keys added by
            // the methods above.
            return messageTemplate.Name switch
            {
                "support_request.SupportRequestReply" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "support_request.NewSupportRequest" => new[] { TokenGroupNames.StoreTokens },
                //quote messages
                "elev_quote.customer_recieve_quote_for_approve_message_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                //contract messages
                "elev_contract.customer_recieve_contract_for_approve_message_template" =>new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "ElevContractReceipt_maintenance_contract_receipt_signed_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_contractgroup_that_customer_pay_instalment_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_contractgroup_that_customer_signcontract_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_contractgroup_that_customer_signquote_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_customer_thanks_for_pay_instalment_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_customer_that_owner_signcontract_message_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_customer_that_owner_signquote_message_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_customer_that_owner_sign_receiptreport_message_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_customer_to_pay_duedated_instalment_template" => new[]
                 {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_installgroup_that_customer_pay_instalment_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_installgroup_that_customer_sign_contract_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_maintenancegroup_that_customer_sign_receiptreport_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_ownergroup_that_customer_pay_instalment_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_ownergroup_that_customer_sign_contract_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_ownergroup_that_customer_sign_quote_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },
                "notify_ownergroup_that_customer_sign_receiptreport_template" => new[]
                {
                    TokenGroupNames.StoreTokens,
                    TokenGroupNames.CustomerTokens
                },

                _ => base.GetTokenGroups(messageTemplate),
            };
        }
        #endregion
    }
}
