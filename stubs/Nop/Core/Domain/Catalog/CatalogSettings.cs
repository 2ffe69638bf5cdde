// Stand-in for the Nop platform's CatalogSettings (Nop.Core).
using Nop.Core.Configuration;

namespace Nop.Core.Domain.Catalog;

public partial class CatalogSettings : ISettings
{
    public bool IgnoreStoreLimitations { get; set; }
}
