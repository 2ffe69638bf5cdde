using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// الإذن بالصرف
/// </summary>
public class elev_dismissal_notice : BaseEntity, ILocalizedEntity
{
    /// <summary>
    /// Dispatch notice; its items are kept in elev_dismissal_notice_detail.
    /// </summary>
    public string Title { get; set; }
    public string DismissalNoticeNum { get; set; }
    public DateTime? NoticeDate { get; set; }
    /// <summary>
    /// Two separate nullable flags, so nothing here stops both being set or both being empty.
    /// </summary>
    public bool? IsCash { get; set; }
    public bool? IsCheck { get; set; }

    public decimal? SumWithoutTax { get; set; }
    public decimal? Tax { get; set; }
    /// <summary>
    /// Stored total; keep it equal to SumWithoutTax plus Tax.
    /// </summary>
    public decimal? TotalWithTax { get; set; }

    /// <summary>
    /// Text form of TotalWithTax; write it again whenever the total changes.
    /// </summary>
    public string TotalWithTaxWritten { get; set; }

    public string TotalForAccount { get; set; }

    /// <summary>
    /// الإذن الخاص بالمواد المنفقة من قسم الصيانة
    /// </summary>
    public bool FromMaintenanceDeparment { get; set; }

    /// <summary>
    /// Required company, while ContractId and ElevGenElevatorId are optional.
    /// </summary>
    public int CorporationId { get; set; }

    /// <summary>
    /// مقدم طلب الإخراج
    /// </summary>
    public int NoticeRequesterId { get; set; }

    /// <summary>
    /// مراقب مقدم طلب الإخراج
    /// </summary>
    public int? ManagerOfNoticeRequesterId { get; set; }

    /// <summary>
    /// ممثل قسم الحسابات
    /// </summary>
    public int AccountsDepartmentRepresentativeId { get; set; }

    /// <summary>
    /// مراقب قسم الحسابات
    /// </summary>
    public int? AccountsDepartmentReviewerId { get; set; }

    /// <summary>
    /// المستلم
    /// </summary>
    public int RecipientId { get; set; }

    /// <summary>
    /// رقم العقد
    ///</summary>
    public int? ContractId { get; set; }

    /// <summary>
    /// رقم المصعد
    /// </summary>
    public int? ElevGenElevatorId { get; set; }
}
