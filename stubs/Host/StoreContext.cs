// Stand-in for the Nop platform's store context: the one store there is.
using Nop.Core;
using Nop.Core.Domain.Stores;
using Nop.Data;

namespace Nop.Host;

public class StoreContext : IStoreContext
{
    private readonly IRepository<Store> _storeRepository;

    public StoreContext(IRepository<Store> storeRepository)
    {
        _storeRepository = storeRepository;
    }

    public async Task<Store> GetCurrentStoreAsync()
    {
        return await _storeRepository.Table.OrderBy(s => s.DisplayOrder).ThenBy(s => s.Id).FirstOrDefaultAsync();
    }
}
