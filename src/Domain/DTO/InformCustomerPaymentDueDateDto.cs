/*
 * Same shape as the maintenance variant but carries a galmeren_contract_value_detail, and its
 * StoreId is nullable, so a missing store stays null.
 */
using System;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class InformCustomerPaymentDueDateDto
    {
        public Customer Customer { get; set; }
        public galmeren_contract_value_detail ContractValueDetail { get; set; }
        public DateTime DueDate { get; set; }
        public decimal Instalment { get; set; }
        public string ContractNum { get; set; }
        public int? StoreId { get; set; }
    }
}
