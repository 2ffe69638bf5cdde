using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Represents the service that queues the plugin's e-mail notifications
    /// </summary>
    public class SupportRequestsMessageService
    {
        #region Ctor

        public SupportRequestsMessageService()
        {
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
        public virtual Task<IList<int>> SendSupportRequestReplyCustomerNotificationMessageAsync(support_request supportRequest, int languageId)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyContractGroupThatCustomerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerThatOwnerSignQuote(elev_quote elevQuote, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyContractGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyInstallGroupThatCustomerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerThatOwnerSignContract(elev_contract elevContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyOwnerGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer paid an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> SendNotifyContractGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to a member of the installations group that the customer paid an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> SendNotifyInstallGroupThatCustomerPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the customer a thank-you for paying an instalment
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> SendNotifyCustomerThanksForPayInstalment(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerPaymentDueDateAsync(galmeren_contract_value_detail galmeRenContractValueDetail, int languageId, Customer customer, int? storeId, string contractNum)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyOwnerGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyMaintenanceGroupThatCustomerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerThatOwnerSignReceiptReport(elev_receipt_report elevReceiptReport, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> NotifyOwnerGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> NotifyContractGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to a member of the maintenance group that the customer signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> NotifyMaintenanceGroupThatCustomerSignVisitAsync(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the customer a thank-you for signing a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> NotifyCustomerThanksForSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to the customer that the technician signed a maintenance visit
        /// </summary>
        /// <param name="elevMaintenanceCardVisit">Maintenance visit</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> NotifyCustomerThatTechnianSignVisit(elev_maintenance_card_visits elevMaintenanceCardVisit, int languageId, Customer customer)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> NotifyOwnerGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyContractGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyMaintenanceGroupThatCustomerSignMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerThatOwnerSignMaintenanceContract(elev_maintenance_contract elevMaintenanceContract, int languageId, Customer customer, string filePath, string fileName)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyOwnerGroupThatCustomerPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends a notification to a member of the contracts group that the customer paid a maintenance instalment
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> SendNotifyContractGroupThatCustomerPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sends the customer a thank-you for paying a maintenance instalment
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">Maintenance instalment</param>
        /// <param name="languageId">Message language identifier</param>
        /// <param name="customer">Customer to notify</param>
        /// <returns>Queued email identifiers</returns>
        public virtual Task<IList<int>> SendNotifyCustomerThanksForPayMaintenanceInstalment(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer)
        {
            throw new NotImplementedException();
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
        public virtual Task<IList<int>> SendNotifyCustomerMaintenancePaymentDueDateAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, int languageId, Customer customer, int? storeId, string contractNum)
        {
            throw new NotImplementedException();
        }

        #endregion

        #endregion
    }
}
