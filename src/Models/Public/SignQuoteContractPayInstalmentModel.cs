/*
 * Gathers a customer name and the identifiers of a quote, two contracts, their value details, a
 * receipt report and a maintenance card visit; it extends the plain base model, so it has no Id of
 * its own.
 */
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Public
{
    /// <summary>
    /// Represents a quote, contract and instalment model
    /// </summary>
    public record SignQuoteContractPayInstalmentModel : BaseNopModel
    {
        #region Properties

        public string CustomerName { get; set; }

        public int QuoteId { get; set; }

        public int MaintenanceContractId { get; set; }

        public int ContractId { get; set; }

        public int ContractValueDetailId { get; set; }

        public int MaintenanceContractValueDetailId { get; set; }

        public int ReceiptReportId { get; set; }

        public int MaintenanceCardVisitId { get; set; }

        #endregion
    }
}
