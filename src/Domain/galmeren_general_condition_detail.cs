/*
 * Single general-condition line with an optional DisplayOrder, referenced to its parent through
 * GalmeRenGeneralConditionId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_general_condition_detail : BaseEntity, ILocalizedEntity
    {
        public string? GeneralCondition { get; set; }

        public int? DisplayOrder { get; set; }

        public int GalmeRenGeneralConditionId { get; set; }
    }
}
