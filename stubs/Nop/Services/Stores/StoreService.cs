// Stand-in for the Nop platform's store service, over the store table (Nop.Services).
using Nop.Core.Domain.Stores;
using Nop.Data;

namespace Nop.Services.Stores;

public partial class StoreService : IStoreService
{
    private readonly IRepository<Store> _storeRepository;

    public StoreService(IRepository<Store> storeRepository)
    {
        _storeRepository = storeRepository;
    }

    public virtual async Task<IList<Store>> GetAllStoresAsync()
    {
        // The list is read from the table on each call; the platform's store service caches it
        // instead.
        return await _storeRepository.Table.OrderBy(s => s.DisplayOrder).ThenBy(s => s.Id).ToListAsync();
    }

    public virtual async Task<Store> GetStoreByIdAsync(int storeId)
    {
        return storeId > 0 ? await _storeRepository.GetByIdAsync(storeId) : null;
    }
}
