/*
 * Internal plate record that pairs a name and a description with one product through ProductId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_gen_internal_plate : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public int ProductId { get; set; }

        public string Description { get; set; }
    }
}
