using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain;

/// <summary>
/// المنتجات الخاصة عناصر الطوارئ والسلامة
/// </summary>
public class elev_gen_emergency_security_product : BaseEntity, ILocalizedEntity
{
    /// <summary>
    /// رقم المنتج
    /// </summary>
    public int ProductId { get; set; }

    /// <summary>
    /// مفتاح الجدول الرئيسي
    /// </summary>
    public int ElevGenEmergencySecurityId { get; set; }
}
