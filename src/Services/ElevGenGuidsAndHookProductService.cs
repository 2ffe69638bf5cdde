/*
 * Manages elev_gen_guids_and_hook_product rows, each linked to a parent through
 * ElevGenGuidsAndHookId. Single rows are inserted, updated, deleted and fetched through the
 * repository. All rows of one parent can be removed in one call. Two list reads go through the
 * static cache manager: one caches every row under a fixed key, and the other caches each parent's
 * rows under a key built from the parent id. Because those lists come from cache, a caller may not
 * see rows written since the entry was stored.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// ElevGenGuidsAndHookProduct service
/// </summary>
public class ElevGenGuidsAndHookProductService : IElevGenGuidsAndHookProductService
{
    #region Fields

    /// <summary>
    /// Static cache used by the two list reads; both build their keys from
    /// IxtetiaCacheKeysDefaults.
    /// </summary>
    private readonly IStaticCacheManager _staticCacheManager;
    private readonly ILocalizationService _localizationService;
    /// <summary>
    /// Repository for the link rows; every read and write in the class goes through it.
    /// </summary>
    private readonly IRepository<elev_gen_guids_and_hook_product> _elevGenGuidsAndHookProductRepository;

    #endregion

    #region Ctor

    public ElevGenGuidsAndHookProductService(IStaticCacheManager staticCacheManager,
        ILocalizationService localizationService,
        IRepository<elev_gen_guids_and_hook_product> elevGenGuidsAndHookProductRepository)
    {
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevGenGuidsAndHookProductRepository = elevGenGuidsAndHookProductRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="ElevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.DeleteAsync(elevGenGuidsAndHookProduct);
    }

    /// <summary>
    /// Delete all accessories product
    /// </summary>
    /// <param name="elevGenGuidsAndHook"></param>
    /// <returns></returns>
    public virtual async Task DeleteElevGenGuidsAndHookProductsAsync(int elevGenGuidsAndHook)
    {
        // Loads every link row whose ElevGenGuidsAndHookId equals the argument, then deletes that
        // list in one repository call. It passes null for the cache-key factory and true as the
        // third argument, which asks the repository to include soft-deleted rows.
        var elevGenGuidsAndHookProduct = await _elevGenGuidsAndHookProductRepository.
            GetAllAsync(query => query.Where(sr => sr.ElevGenGuidsAndHookId == elevGenGuidsAndHook), null, true);

        await _elevGenGuidsAndHookProductRepository.DeleteAsync(elevGenGuidsAndHookProduct);
    }

    /// <summary>
    /// Gets a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="elevGenGuidsAndHookProductsId">ElevGenGuidsAndHookProduct identifier</param>
    /// <returns>ElevGenGuidsAndHookProduct</returns>
    public virtual async Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId)
    {
        // The cache-key factory returns default, so no key is chosen here and caching is left to
        // the repository.
        return await _elevGenGuidsAndHookProductRepository.GetByIdAsync(elevGenGuidsAndHookProductId, cache => default);
    }

    /// <summary>
    /// Gets a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <returns>ElevGenGuidsAndHookProduct</returns>
    public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsAsync()
    {
        // Builds the ordered query without running it; it runs only when the cache below has no
        // entry. The rows come back sorted ascending by parent id.
        var query = _elevGenGuidsAndHookProductRepository.Table.OrderBy(sp => sp.ElevGenGuidsAndHookId);

        // Uses one fixed key, so all callers share the same cached list. Any later insert, update
        // or delete shows up in this list only once that cache entry no longer exists.
        return await _staticCacheManager.GetAsync(
            _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenGuidsAndHookProductAllCacheKey),
            () => query.ToListAsync());
    }

    /// <summary>
    /// Gets a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="ElevGenGuidsAndHookId">ElevGenGuidsAndHookId identifier</param>
    /// <returns>ElevGenGuidsAndHookProduct</returns>
    public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(int elevGenGuidsAndHookId)
    {
        // The key includes the parent id, so parent 5 and parent 6 get separate cache entries, and
        // a miss for one does not reload the other.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevGenGuidsAndHookProductByElevGenGuidsAndHookCacheKey, elevGenGuidsAndHookId);

        return await _staticCacheManager.GetAsync(key, async () =>
        {
            // Runs only on a cache miss. Unlike the full list, it applies no ordering. A parent
            // with no rows yields an empty list, and that empty list is what gets cached.
            var ElevGenGuidsAndHookProducCatEntires = await _elevGenGuidsAndHookProductRepository.Table
            .Where(sp => sp.ElevGenGuidsAndHookId == elevGenGuidsAndHookId).ToListAsync();

            return ElevGenGuidsAndHookProducCatEntires;
        });
    }

    /// <summary>
    /// Inserts a ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="ElevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.InsertAsync(elevGenGuidsAndHookProduct);
    }

    /// <summary>
    /// Updates the ElevGenGuidsAndHookProduct
    /// </summary>
    /// <param name="ElevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
    public virtual async Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
    {
        await _elevGenGuidsAndHookProductRepository.UpdateAsync(elevGenGuidsAndHookProduct);
    }

    #endregion
}
