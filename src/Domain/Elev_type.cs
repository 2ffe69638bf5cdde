/*
 * Lookup of elevator types by name and description, referenced by
 * elev_warranty_maintenance_certificate.ElevTypeId.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain
{
    public class elev_type:BaseEntity,ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDescription { get; set; }
    }
}
