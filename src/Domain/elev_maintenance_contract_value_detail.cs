/*
 * One installment of a maintenance contract value, with a percentage, an amount, a condition, due
 * and pay-off dates, a paid flag, a receipt number, a PayOrder and a PictureId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_maintenance_contract_value_detail : BaseEntity, ILocalizedEntity
{
    public string Name { get; set; }
    public decimal? PaymentPercentage { get; set; }

    public decimal? Payment { get; set; }

    public string PaymentCondition { get; set; }

    public int ElevMaintenanceContractValueId { get; set; }
    /// <summary>
    /// This is not nullable, so an unpaid installment still carries a date, which is
    /// DateTime.MinValue if it was never assigned.
    /// </summary>
    public DateTime PayOffDate { get; set; }

    public DateTime DueDate { get; set; }

    public bool PaidOff { get; set; }

    public string PaymentReceiptNumber { get; set; }

    public int PayOrder { get; set; }

    public int PictureId { get; set; }
}
