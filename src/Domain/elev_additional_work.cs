/*
 * Entity record for elev_additional_work holding a name, two descriptions, a payment condition and
 * its UTC creation time; BaseEntity supplies the Id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_additional_work : BaseEntity, ILocalizedEntity
    {
        public string? Name { get; set; }

        public string? Description { get; set; }

        public string? FullDescription { get; set; }

        public string? PaymentCondition { get; set; }

        public DateTime CreatedOnUtc { get; set; }
    }
}
