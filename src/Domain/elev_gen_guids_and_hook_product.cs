using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    /// <summary>
    /// المنتجات التابعة للطنابير و الصنارات
    /// </summary>
    public class elev_gen_guids_and_hook_product : BaseEntity, ILocalizedEntity
    {
        /// <summary>
        /// رقم المنتج
        /// </summary>
        public int ProductId { get; set; }

        /// <summary>
        /// مفتاح الجدول الرئيس
        /// </summary>
        public int ElevGenGuidsAndHookId { get; set; }
    }
}
