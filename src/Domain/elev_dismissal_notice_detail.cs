/*
 * One product line of a dismissal notice, linked through ElevDismissalNoticeId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

public class elev_dismissal_notice_detail : BaseEntity, ILocalizedEntity
{
    public decimal? UnitPrice { get; set; }
    /// <summary>
    /// Quantity is a non-null int while UnitPrice and Total are nullable decimals, so a fractional
    /// quantity cannot be stored.
    /// </summary>
    public int Quantity { get; set; }
    public decimal? Total { get; set; }
    public int? DisplayOrder { get; set; }

    /// <summary>
    /// رقم المنتج
    /// </summary>
    public int ProductId { get; set; }

    /// <summary>
    /// مفتاح الجدول
    /// </summary>
    public int ElevDismissalNoticeId { get; set; }
}
