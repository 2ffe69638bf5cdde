/*
 * Localizable entity galmeren_contract_copy storing a name, description, text body and a nullable
 * DefaultRecord flag, with Id from BaseEntity.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class galmeren_contract_copy : BaseEntity, ILocalizedEntity
    {

        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? Body { get; set; }

        public bool? DefaultRecord { get; set; }

    }
}
