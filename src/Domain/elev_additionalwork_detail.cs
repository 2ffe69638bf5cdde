/*
 * Detail line entity with a name, description, cost including tax, optional display order and an
 * ElevAdditionalWorkId, with its own Id from BaseEntity.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_additionalwork_detail : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public string? Description { get; set; }

        public decimal CostWithTax { get; set; }

        public int? DisplayOrder { get; set; }

        public int ElevAdditionalWorkId { get; set; }
    }
}
