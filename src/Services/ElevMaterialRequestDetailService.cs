/*
 * Reads and writes material request detail rows through one repository, with cached list queries.
 * The full list and the list for one parent request are stored in the static cache under separate
 * keys, and each is queried from the database only when its key is missing. Deleting by parent id
 * first loads the matching rows, then removes them as one batch. The other calls pass single
 * entities straight to the repository.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Seo;
using System.ComponentModel.Design;
namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public partial class ElevMaterialRequestDetailService : IElevMaterialRequestDetailService
{
    #region Fields

    private readonly IStaticCacheManager _staticCacheManager;
    private readonly ILocalizationService _localizationService;

    /// <summary>
    /// Repository used by every method here, both for cached reads and for direct inserts, updates
    /// and deletes.
    /// </summary>
    private readonly IRepository<elev_material_request_detail> _elevMaterialRequestDetailRepository;
    #endregion

    #region Ctor

    public ElevMaterialRequestDetailService(IStaticCacheManager staticCacheManager,
     ILocalizationService localizationService,
        IRepository<elev_material_request_detail> elevMaterialRequestDetailRepository)
    {
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevMaterialRequestDetailRepository = elevMaterialRequestDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetail">ElevMaterialRequestDetail</param>
    public virtual async Task DeleteElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.DeleteAsync(elevMaterialRequestDetail);
    }

    /// <summary>
    /// The parameter is the parent request identifier that is matched against ElevMaterialRequestId
    /// on each detail row, not a detail identifier.
    /// </summary>
    public virtual async Task DeleteElevMaterialRequestDetailsAsync(int elevMaterialRequest)
    {
        // The rows are fetched first because the repository delete used below takes entities, not
        // a filter.
        var elev_material_request_details = await _elevMaterialRequestDetailRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.ElevMaterialRequestId == elevMaterialRequest);
        });
        // Removes every detail row found for the parent; if nothing matched, an empty list is
        // passed on.
        await _elevMaterialRequestDetailRepository.DeleteAsync(elev_material_request_details);
    }

    /// <summary>
    /// Gets ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetailId">ElevMaterialRequestDetail identifier</param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequestDetail
    /// </returns>
    public virtual async Task<elev_material_request_detail> GetElevMaterialRequestDetailByIdAsync(int elevMaterialRequestDetailId)
    {
        return await _elevMaterialRequestDetailRepository.GetByIdAsync(elevMaterialRequestDetailId, cache => default);
    }

    public virtual async Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsAsync()
    {
        // The query is only composed here; it runs only when the cache factory below is invoked.
        var query = _elevMaterialRequestDetailRepository.Table.OrderBy(sp => sp.ElevMaterialRequestId).ThenBy(sp => sp.DisplayOrder).ThenBy(sp => sp.Total);
        // One shared key holds the whole table, sorted by parent request, then DisplayOrder, then
        // Total, so every caller gets the same ordered snapshot while the entry lives.
        return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevMaterialRequestDetailAllCacheKey), async () => await query.ToListAsync());
    }

    public virtual async Task<IList<elev_material_request_detail>> GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(int elevMaterialRequestId)
    {
        // The parent id is part of the key, so parents 5 and 7 are cached as separate lists.
        var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevMaterialRequestDetailByElevMaterialRequestCacheKey, elevMaterialRequestId);
        // Within one parent, rows are sorted by DisplayOrder and ties are broken by Total.
        return await _staticCacheManager.GetAsync(key, async () =>
            await _elevMaterialRequestDetailRepository.Table.Where(sp => sp.ElevMaterialRequestId == elevMaterialRequestId).OrderBy(sp => sp.DisplayOrder).ThenBy(sp => sp.Total).ToListAsync());
    }

    /// <summary>
    /// Inserts ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetail"></param>
    /// <returns>
    /// A task that represents the asynchronous operation
    /// The task result contains the ElevMaterialRequestDetail
    /// </returns>
    public virtual async Task InsertElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.InsertAsync(elevMaterialRequestDetail);
    }

    /// <summary>
    /// Updates the ElevMaterialRequestDetail
    /// </summary>
    /// <param name="elevMaterialRequestDetail">ElevMaterialRequestDetail</param>
    public virtual async Task UpdateElevMaterialRequestDetailAsync(elev_material_request_detail elevMaterialRequestDetail)
    {
        await _elevMaterialRequestDetailRepository.UpdateAsync(elevMaterialRequestDetail);
    }

    #endregion
}
