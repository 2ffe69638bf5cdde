/*
 * Payment line entity: percentage, amount and condition, Id references to a contract value, stage
 * and stage detail, pay-off and due dates, paid flag, receipt number, PayOrder and PictureId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_contract_value_detail : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public decimal? PaymentPercentage { get; set; }

        public decimal? Payment { get; set; }

        public string? PaymentCondition { get; set; }


        public int GalmeRenContractValueId { get; set; }

        public int ElevStageId { get; set; }

        public int ElevStageDetailId { get; set; }

        /// <summary>
        /// Non-nullable, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime PayOffDate { get; set; }

        public DateTime DueDate { get; set; }

        public bool PaidOff { get; set; }

        public string? PaymentReceiptNumber { get; set; }

        public int PayOrder { get; set; }

        public int PictureId { get; set; }
    }
}
