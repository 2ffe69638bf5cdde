/*
 * Manages stage types and their links to products, using repositories for stage types,
 * product–stage-type link rows and products. Link queries join against the product table so that
 * links to products flagged Deleted are dropped, and they order results by display order, then by
 * id. Inserting, updating or deleting a stage type clears every cached entry under the stage-type
 * list prefix. Link inserts, updates and deletes touch only the repository.
 * FindProductElevStageType searches a list already in memory instead of the database.
 */
#region

using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

#endregion

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// Stage type service
/// </summary>
public class ElevStageTypeService : IElevStageTypeService
{
    #region Fields

    private readonly IRepository<elev_stage_type> _elevStageTypeRepository;
    private readonly IRepository<elev_product_stage_type> _productElevStageTypeRepository;
    private readonly IRepository<Product> _productRepository;
    private readonly IStaticCacheManager _staticCacheManager;

    #endregion

    #region Ctor

    public ElevStageTypeService(IRepository<Product> productRepository,
        IRepository<elev_stage_type> elevStageTypeRepository, IStaticCacheManager staticCacheManager, IRepository<elev_product_stage_type> productElevStageTypeRepository)
    {
        _productRepository = productRepository;
        _staticCacheManager = staticCacheManager;
        _elevStageTypeRepository = elevStageTypeRepository;
        _productElevStageTypeRepository = productElevStageTypeRepository;
    }

    #endregion


    /// <summary>
    /// Reads link rows without the product join, so ids of deleted products are still returned. Ids
    /// come back in ascending order, and a product with two links to the same stage type appears
    /// twice.
    /// </summary>
    public virtual async Task<IList<int>> GetProductsOfElevStageTypeAsync(int elevStageTypeId)
    {

           return await _productElevStageTypeRepository.Table
               .Where(ps => ps.ElevStageTypeId == elevStageTypeId)
               .OrderBy(ps => ps.ProductId)
               .Select(ps => ps.ProductId).ToListAsync();

    }

    public virtual async Task<IList<elev_product_stage_type>> GetProductElevStageTypesByProductIdAsync(
        int productId)
    {
         // The join drops links whose product has Deleted set. Ties in DisplayOrder are broken by
         // the link id, so the order is the same on every call.
         return await (from pm in _productElevStageTypeRepository.Table
           join p in _productRepository.Table on pm.ProductId equals p.Id
           where pm.ProductId == productId
                 && !p.Deleted
           orderby pm.DisplayOrder, pm.Id
           select pm).ToListAsync();

    }

    public virtual async Task<IPagedList<elev_product_stage_type>> GetProductElevStageTypesByElevStageTypeIdAsync(int elevStageTypeId,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // An id of 0 returns an empty page without querying and keeps the caller's page index and
        // size.
        if (elevStageTypeId == 0)
            return new PagedList<elev_product_stage_type>(new List<elev_product_stage_type>(), pageIndex, pageSize);

        // Uses the same join, filter and ordering as the by-product lookup, then pages the result.
        // With the default size of int.MaxValue, every matching link is on page 0.
        return await (from pm in _productElevStageTypeRepository.Table
            join p in _productRepository.Table on pm.ProductId equals p.Id
            where pm.ElevStageTypeId == elevStageTypeId
                  && !p.Deleted
            orderby pm.DisplayOrder, pm.Id
            select pm).ToPagedListAsync(pageIndex, pageSize);
    }

    public virtual async Task<elev_product_stage_type>
        GetProductElevStageTypeByIdAsync(int productElevStageTypeId)
    {
        return await
            _productElevStageTypeRepository.GetByIdAsync(productElevStageTypeId, cache => default);
    }

    public virtual async Task InsertProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        await _productElevStageTypeRepository.InsertAsync(productElevStageType, true);
    }

    public virtual async Task UpdateProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        await _productElevStageTypeRepository.UpdateAsync(productElevStageType, true);
    }

    /// <summary>
    /// Scans the list in order and returns the first entry matching both ids, or null if none does.
    /// For a list holding (product 5, stage 2) and (product 5, stage 3), the arguments 5 and 3
    /// return the second entry.
    /// </summary>
    public virtual elev_product_stage_type FindProductElevStageType(IList<elev_product_stage_type> source, int productId, int elevStageTypeId)
    {
        foreach (var productElevStageType in source)
            if (productElevStageType.ProductId == productId && productElevStageType.ElevStageTypeId == elevStageTypeId)
                return productElevStageType;

        return null;
    }

    public virtual async Task DeleteProductElevStageTypeAsync(elev_product_stage_type productElevStageType)
    {
        await _productElevStageTypeRepository.DeleteAsync(productElevStageType, true);
    }

    public virtual async Task DeleteElevStageTypeAsync(elev_stage_type elevStageType)
    {
        await _elevStageTypeRepository.DeleteAsync(elevStageType, true);
        // Runs after the delete and removes every entry cached under the list prefix, so the next
        // read rebuilds it from the database.
        await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStageTypesListPrefixCacheKey);
    }

    public virtual async Task<IPagedList<elev_stage_type>> GetAllElevStageTypesAsync(string searchText = null,
        int pageIndex = 0,
        int pageSize = int.MaxValue)
    {
        // A null or empty searchText leaves the query unfiltered. Otherwise a stage type matches
        // when the text occurs in its Name or its FullDescription.
        return await _elevStageTypeRepository.GetAllPagedAsync(query =>
        {
            //searching by keyword
            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));

            return query;
        }, pageIndex, pageSize);
    }

    public virtual async Task<elev_stage_type> GetElevStageTypeByIdAsync(int elevStageTypeId)
    {
        return await _elevStageTypeRepository.GetByIdAsync(elevStageTypeId, cache => default);
    }

    public virtual async Task InsertElevStageTypeAsync(elev_stage_type elevStageType)
    {
        await _elevStageTypeRepository.InsertAsync(elevStageType);
        // The prefix is cleared only after the insert has completed, so an entry rebuilt from the
        // database afterwards can include the new row.
        await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStageTypesListPrefixCacheKey);
    }


    public virtual async Task UpdateElevStageTypeAsync(elev_stage_type elevStageType)
    {
        await _elevStageTypeRepository.UpdateAsync(elevStageType);
        // Clears the same prefix as insert and delete; without it, entries under that prefix would
        // keep the old data.
        await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStageTypesListPrefixCacheKey);
    }
}
