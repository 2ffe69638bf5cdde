// Stand-in for the Nop platform's IStoreContext, the current store (Nop.Core).
using Nop.Core.Domain.Stores;

namespace Nop.Core;

public interface IStoreContext
{
    Task<Store> GetCurrentStoreAsync();
}
