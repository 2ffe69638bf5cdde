using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.Stores;
using Nop.Core.Events;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Customers;
using Nop.Services.Messages;
using Nop.Services.Stores;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Represents the service that queues the plugin's e-mail notifications
    /// </summary>
    public class SupportRequestsMessageService
    {
        #region Fields

        private readonly EmailAccountSettings _emailAccountSettings;
        private readonly ICustomerService _customerService;
        private readonly IElevContractService _elevContractService;
        private readonly IEmailAccountService _emailAccountService;
        private readonly IEventPublisher _eventPublisher;
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        private readonly IMessageTemplateService _messageTemplateService;
        private readonly IStoreContext _storeContext;
        private readonly IStoreService _storeService;
        private readonly IWorkflowMessageService _workflowMessageService;
        private readonly SupportRequestsMessageTokenProvider _supportRequestsMessageTokenProvider;

        #endregion

        #region Ctor

        public SupportRequestsMessageService(EmailAccountSettings emailAccountSettings,
            ICustomerService customerService,
            IElevContractService elevContractService,
            IEmailAccountService emailAccountService,
            IEventPublisher eventPublisher,
            IGalmeRenContractValueService galmeRenContractValueService,
            IMessageTemplateService messageTemplateService,
            IStoreContext storeContext,
            IStoreService storeService,
            IWorkflowMessageService workflowMessageService,
            SupportRequestsMessageTokenProvider supportRequestsMessageTokenProvider)
        {
            _emailAccountSettings = emailAccountSettings;
            _customerService = customerService;
            _elevContractService = elevContractService;
            _emailAccountService = emailAccountService;
            _eventPublisher = eventPublisher;
            _galmeRenContractValueService = galmeRenContractValueService;
            _messageTemplateService = messageTemplateService;
            _storeContext = storeContext;
            _storeService = storeService;
            _workflowMessageService = workflowMessageService;
            _supportRequestsMessageTokenProvider = supportRequestsMessageTokenProvider;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Gets the active message templates of a name
        /// </summary>
        /// <param name="messageTemplateName">Message template name</param>
        /// <param name="storeId">Store identifier</param>
        /// <returns>The active templates; none when no template of that name exists</returns>
        protected virtual async Task<IList<MessageTemplate>> GetActiveMessageTemplatesAsync(string messageTemplateName, int storeId)
        {
            var messageTemplates = await _messageTemplateService.GetMessageTemplatesByNameAsync(messageTemplateName, storeId);

            if (messageTemplates == null || !messageTemplates.Any())
                return new List<MessageTemplate>();

            return messageTemplates.Where(messageTemplate => messageTemplate.IsActive).ToList();
        }

        /// <summary>
        /// Gets the e-mail account of a message template: the template's own, else the store's
        /// default account, else the first account there is
        /// </summary>
        /// <param name="messageTemplate">Message template</param>
        /// <returns>E-mail account</returns>
        protected virtual async Task<EmailAccount> GetEmailAccountOfMessageTemplateAsync(MessageTemplate messageTemplate)
        {
            var emailAccount = await _emailAccountService.GetEmailAccountByIdAsync(messageTemplate.EmailAccountId)
                ?? await _emailAccountService.GetEmailAccountByIdAsync(_emailAccountSettings.DefaultEmailAccountId);

            return emailAccount ?? (await _emailAccountService.GetAllEmailAccountsAsync()).FirstOrDefault();
        }

        /// <summary>
        /// Gets the store of a message: the given one where it exists, else the current store
        /// </summary>
        /// <param name="storeId">Store identifier; null or 0 for the current store</param>
        /// <returns>Store</returns>
        protected virtual async Task<Store> GetStoreAsync(int? storeId)
        {
            var store = storeId > 0 ? await _storeService.GetStoreByIdAsync(storeId.Value) : null;

            return store
                ?? await _storeContext.GetCurrentStoreAsync()
                ?? (await _storeService.GetAllStoresAsync()).FirstOrDefault();
        }

        /// <summary>
        /// Queues a template's e-mail to a customer: one for each active template of that name
        /// </summary>
        /// <param name="messageTemplateName">Message template name</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="storeId">Store identifier; null or 0 for the current store</param>
        /// <param name="addEntityTokensAsync">Adds the tokens of the entity the message is about</param>
        /// <param name="attachmentFilePath">Path of the file to attach</param>
        /// <param name="attachmentFileName">Name of the file to attach</param>
        /// <param name="toStoreOwner">Whether to send to the store owner (the e-mail account's address) instead of the customer</param>
        /// <returns>Queued email identifiers; none when the template is missing or inactive</returns>
        protected virtual async Task<IList<int>> SendCustomerNotificationAsync(string messageTemplateName, int languageId,
            Customer customer, int? storeId, Func<IList<Token>, Task> addEntityTokensAsync,
            string attachmentFilePath = null, string attachmentFileName = null, bool toStoreOwner = false)
        {
            //nobody to send to
            if (customer == null)
                return new List<int>();

            var store = await GetStoreAsync(storeId);

            var messageTemplates = await GetActiveMessageTemplatesAsync(messageTemplateName, store?.Id ?? 0);
            if (!messageTemplates.Any())
                return new List<int>();

            //tokens
            var commonTokens = new List<Token>();
            await _supportRequestsMessageTokenProvider.AddCustomerTokensAsync(commonTokens, customer);
            if (addEntityTokensAsync != null)
                await addEntityTokensAsync(commonTokens);

            var toEmail = customer.Email;
            var toName = await _customerService.GetCustomerFullNameAsync(customer);

            var queuedEmailIds = new List<int>();
            foreach (var messageTemplate in messageTemplates)
            {
                //email account
                var emailAccount = await GetEmailAccountOfMessageTemplateAsync(messageTemplate);

                var tokens = new List<Token>(commonTokens);
                if (store != null)
                    await _supportRequestsMessageTokenProvider.AddStoreTokensAsync(tokens, store, emailAccount);

                //event notification
                await _eventPublisher.EntityTokensAddedAsync(messageTemplate, tokens);

                var queuedEmailId = await _workflowMessageService.SendNotificationAsync(messageTemplate, emailAccount, languageId, tokens,
                    toStoreOwner ? emailAccount.Email : toEmail, toStoreOwner ? emailAccount.DisplayName : toName,
                    attachmentFilePath, attachmentFileName);
                if (queuedEmailId > 0)
                    queuedEmailIds.Add(queuedEmailId);
            }

            return queuedEmailIds;
        }

        /// <summary>
        /// Adds the tokens of an instalment and of the installation contract it belongs to (some
        /// instalment templates name the customer through elev_contract.CustomerFullName)
        /// </summary>
        /// <param name="tokens">List of already added tokens</param>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        protected virtual async Task AddInstalmentTokensAsync(IList<Token> tokens, galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _supportRequestsMessageTokenProvider.AddContractValueDetailTokensAsync(tokens, galmeRenContractValueDetail);

            var contractValue = await _galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueDetail.GalmeRenContractValueId);
            if (contractValue == null)
                return;

            var contract = await _elevContractService.GetElevContractByContractValueIdAsync(contractValue.Id);
            if (contract != null)
                await _supportRequestsMessageTokenProvider.AddContractTokensAsync(tokens, contract);
        }

        #endregion

        #region Methods

        #region Support request

        /// <summary>
        /// Sends a notification to the customer that the support request was replied to
        /// </summary>
        /// <param name="supportRequest">Support request</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendSupportRequestReplyCustomerNotificationMessageAsync(support_request supportRequest, int languageId)
        {
            ArgumentNullException.ThrowIfNull(supportRequest);

            var customer = await _customerService.GetCustomerByIdAsync(supportRequest.CustomerId);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.CUSTOMER_SUPPORT_REQUEST_REPLY_NOTIFICATION_MESSAGE_TEMPLATE,
                languageId, customer, supportRequest.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddSupportRequestTokensAsync(tokens, supportRequest));
        }

        /// <summary>
        /// Sends a notification to the store owner that a customer created a support request
        /// </summary>
        /// <param name="supportRequest">Support request</param>
        /// <param name="languageId">Message language identifier</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNewSupportRequestStoreOwnerNotificationAsync(support_request supportRequest, int languageId)
        {
            ArgumentNullException.ThrowIfNull(supportRequest);

            var customer = await _customerService.GetCustomerByIdAsync(supportRequest.CustomerId);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.STORE_OWNER_SUPPORT_REQUEST_NOTIFICATION_MESSAGE_TEMPLATE,
                languageId, customer, supportRequest.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddSupportRequestTokensAsync(tokens, supportRequest),
                toStoreOwner: true);
        }

        #endregion

        #region Quote

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer signed a quote
        /// </summary>
        /// <param name="elevQuote">Quote</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevQuote);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_QUOTE_TEMPLATE,
                languageId, customer, elevQuote.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddQuoteTokensAsync(tokens, elevQuote),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer signed a quote
        /// </summary>
        /// <param name="elevQuote">Quote</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyContractGroupThatCustomerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevQuote);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNQUOTE_TEMPLATE,
                languageId, customer, elevQuote.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddQuoteTokensAsync(tokens, elevQuote),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to the customer that the owner signed the quote
        /// </summary>
        /// <param name="elevQuote">Quote</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThatOwnerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevQuote);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGNQUOTE_MESSAGE_TEMPLATE,
                languageId, customer, elevQuote.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddQuoteTokensAsync(tokens, elevQuote),
                filePath, fileName);
        }

        #endregion

        #region Installation contract

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer signed an installation contract
        /// </summary>
        /// <param name="elevContract">Installation contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE,
                languageId, customer, elevContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddContractTokensAsync(tokens, elevContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer signed an installation contract
        /// </summary>
        /// <param name="elevContract">Installation contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyContractGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_SIGNCONTRACT_TEMPLATE,
                languageId, customer, elevContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddContractTokensAsync(tokens, elevContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the installations group that the customer signed an installation contract
        /// </summary>
        /// <param name="elevContract">Installation contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyInstallGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_SIGN_CONTRACT_TEMPLATE,
                languageId, customer, elevContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddContractTokensAsync(tokens, elevContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to the customer that the owner signed the installation contract
        /// </summary>
        /// <param name="elevContract">Installation contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThatOwnerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGNCONTRACT_MESSAGE_TEMPLATE,
                languageId, customer, elevContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddContractTokensAsync(tokens, elevContract),
                filePath, fileName);
        }

        #endregion

        #region Installation contract instalment

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer paid an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyOwnerGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(galmeRenContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => AddInstalmentTokensAsync(tokens, galmeRenContractValueDetail));
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer paid an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyContractGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(galmeRenContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CONTRACTGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => AddInstalmentTokensAsync(tokens, galmeRenContractValueDetail));
        }

        /// <summary>
        /// Sends a notification to a member of the installations group that the customer paid an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyInstallGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(galmeRenContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_INSTALLGROUP_THAT_CUSTOMER_PAY_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => AddInstalmentTokensAsync(tokens, galmeRenContractValueDetail));
        }

        /// <summary>
        /// Sends the customer a thank-you for paying an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThanksForPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(galmeRenContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THANKS_FOR_PAY_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => AddInstalmentTokensAsync(tokens, galmeRenContractValueDetail));
        }

        /// <summary>
        /// Sends the customer a reminder that an instalment is due
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="storeId">Store identifier</param>
        /// <param name="contractNum">Contract number</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerPaymentDueDateAsync(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer, int? storeId, string contractNum)
        {
            ArgumentNullException.ThrowIfNull(galmeRenContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_INSTALMENT_TEMPLATE,
                languageId, customer, storeId,
                tokens => _supportRequestsMessageTokenProvider.AddContractValueDetailDueDateExpirTokensAsync(tokens, galmeRenContractValueDetail, contractNum));
        }

        #endregion

        #region Receipt report

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer signed a receipt report
        /// </summary>
        /// <param name="elevReceiptReport">Receipt report</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevReceiptReport);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddReceiptReportTokensAsync(tokens, elevReceiptReport),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the maintenance group that the customer signed a receipt report
        /// </summary>
        /// <param name="elevReceiptReport">Receipt report</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyMaintenanceGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevReceiptReport);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_RECEIPTREPORT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddReceiptReportTokensAsync(tokens, elevReceiptReport),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to the customer that the owner signed the receipt report
        /// </summary>
        /// <param name="elevReceiptReport">Receipt report</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThatOwnerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevReceiptReport);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGN_RECEIPTREPORT_MESSAGE_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddReceiptReportTokensAsync(tokens, elevReceiptReport),
                filePath, fileName);
        }

        #endregion

        #region Maintenance card visit

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyOwnerGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceCardVisit);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNER_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit));
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyContractGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceCardVisit);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CONTRACT_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit));
        }

        /// <summary>
        /// Sends a notification to a member of the maintenance group that the customer signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyMaintenanceGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceCardVisit);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_MAINTENANCE_GROUP_THAT_CUSTOME_SIGN_MAINTENANCE_VISIT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit));
        }

        /// <summary>
        /// Sends the customer a thank-you for signing a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyCustomerThanksForSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceCardVisit);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THANKS_FOR_SIGN_MAINTENANCE_VISIT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit));
        }

        /// <summary>
        /// Sends a notification to the customer that the technician signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyCustomerThatTechnianSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceCardVisit);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THAT_TECHNIAN_SIGN_MAINTENANCE_VISIT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceCardVisitTokensAsync(tokens, elevMaintenanceCardVisit));
        }

        #endregion

        #region Maintenance contract

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer signed a maintenance contract
        /// </summary>
        /// <param name="elevMaintenanceContract">Maintenance contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNER_GROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE,
                languageId, customer, elevMaintenanceContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractTokensAsync(tokens, elevMaintenanceContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer signed a maintenance contract
        /// </summary>
        /// <param name="elevMaintenanceContract">Maintenance contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.MAINTENANCE_CONTRACT_RECEIPT_SIGNED_TEMPLATE,
                languageId, customer, elevMaintenanceContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractTokensAsync(tokens, elevMaintenanceContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to a member of the maintenance group that the customer signed a maintenance contract
        /// </summary>
        /// <param name="elevMaintenanceContract">Maintenance contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_MAINTENANCEGROUP_THAT_CUSTOMER_SIGN_MAINTENANCE_CONTRACT_TEMPLATE,
                languageId, customer, elevMaintenanceContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractTokensAsync(tokens, elevMaintenanceContract),
                filePath, fileName);
        }

        /// <summary>
        /// Sends a notification to the customer that the owner signed the maintenance contract
        /// </summary>
        /// <param name="elevMaintenanceContract">Maintenance contract</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="filePath">Path of the PDF file to attach</param>
        /// <param name="fileName">Name of the PDF file to attach</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThatOwnerSignMaintenanceContract(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContract);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THAT_OWNER_SIGN_MAINTENANCE_CONTRACT_MESSAGE_TEMPLATE,
                languageId, customer, elevMaintenanceContract.StoreId,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractTokensAsync(tokens, elevMaintenanceContract),
                filePath, fileName);
        }

        #endregion

        #region Maintenance contract instalment

        /// <summary>
        /// Sends a notification to a member of the owner group that the customer paid a maintenance instalment
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyOwnerGroupThatCustomerPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_OWNERGROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractValueDetailTokensAsync(tokens, elevMaintenanceContractValueDetail));
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer paid a maintenance instalment
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyContractGroupThatCustomerPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.SEND_NOTIFY_CONTRACT_GROUP_THAT_CUSTOMER_PAY_MAINTENANCE_INSTALMENT,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractValueDetailTokensAsync(tokens, elevMaintenanceContractValueDetail));
        }

        /// <summary>
        /// Sends the customer a thank-you for paying a maintenance instalment
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerThanksForPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_THANKS_FOR_PAY_MAINTENANCE_INSTALMENT_TEMPLATE,
                languageId, customer, null,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractValueDetailTokensAsync(tokens, elevMaintenanceContractValueDetail));
        }

        /// <summary>
        /// Sends the customer a reminder that a maintenance instalment is due
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <param name="storeId">Store identifier</param>
        /// <param name="contractNum">Contract number</param>
        /// <returns>Queued email identifiers</returns>
        public virtual async Task<IList<int>> SendNotifyCustomerMaintenancePaymentDueDateAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer, int? storeId, string contractNum)
        {
            ArgumentNullException.ThrowIfNull(elevMaintenanceContractValueDetail);

            return await SendCustomerNotificationAsync(IxtetiaDefaults.NOTIFY_CUSTOMER_TO_PAY_DUEDATED_MAINTENANCE_INSTALMENT_TEMPLATE,
                languageId, customer, storeId,
                tokens => _supportRequestsMessageTokenProvider.AddMaintenanceContractValueDetailDueDateExpirTokensAsync(tokens, elevMaintenanceContractValueDetail, contractNum));
        }

        #endregion

        #endregion
    }
}
