/*
 * Bundles a customer, a maintenance contract value detail, its due date, the instalment amount,
 * the contract number and an optional store for one due-date notification.
 */
using System;
using Nop.Core.Domain.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class InformCustomerMaintenancePaymentDueDateDto
    {
        public Customer Customer { get; set; }
        public elev_maintenance_contract_value_detail ContractValueDetail { get; set; }
        public DateTime DueDate { get; set; }
        public decimal Instalment { get; set; }
        public string ContractNum { get; set; }
        public int? StoreId { get; set; }
    }
}
