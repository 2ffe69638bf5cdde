// Stand-in for the Nop platform's IStoreMappingSupported, entities limited to stores (Nop.Core).
namespace Nop.Core.Domain.Stores;

public partial interface IStoreMappingSupported
{
    bool LimitedToStores { get; set; }
}
