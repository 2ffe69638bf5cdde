/*
 * Name and description record referenced by ElevGenGuidsAndHookId on elevators and products.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_gen_guids_and_hook : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }

        public string Description { get; set; }
    }
}
