using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Elev Stop Type service
    /// </summary>
    public class ElevStopTypeService : IElevStopTypeService
    {
        #region Fields

        private readonly IRepository<elev_stop_type> _elevStopTypeRepository;
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_product_stop_type> _productElevStopTypeRepository;
        private readonly IRepository<Core.Domain.Catalog.Product> _productRepository;
        #endregion

        #region Ctor

        public ElevStopTypeService(IRepository<Core.Domain.Catalog.Product> productRepository,
            IRepository<elev_stop_type> elevStopTypeRepository, IStaticCacheManager staticCacheManager,
            IRepository<elev_product_stop_type> productElevStopTypeRepository)
        {
            _productRepository = productRepository;
            _staticCacheManager = staticCacheManager;
            _elevStopTypeRepository = elevStopTypeRepository;
            _productElevStopTypeRepository = productElevStopTypeRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets product Elev stop types
        /// </summary>
        /// <param name="elevStopTypeId">The Elev stop type id</param>
        public virtual async Task<IList<int>> GetProductsOfElevStopTypeAsync(int? elevStopTypeId)
        {
            // Null and zero are both treated as "no stop type" and answered with an empty list
            // without querying.
            if (elevStopTypeId == null || elevStopTypeId == 0 )
                return new List<int>();


            

            // Product ids come back sorted ascending, so two calls on unchanged data return the
            // same sequence and can be compared position by position.
            return await _productElevStopTypeRepository.Table.Where(ps => ps.ElevStopTypeId == elevStopTypeId)
                    .OrderBy(ps => ps.ProductId).Select(ps => ps.ProductId).ToListAsync();
        }
        /// <summary>
        /// Gets a Elev Stop Types mappings by product identifier
        /// </summary>
        /// <param name="productId">The product id</param>
        /// <returns>ELev Stop Types mapping</returns>
        public virtual async Task<IList<elev_product_stop_type>> GetProductElevStopTypesByProductIdAsync(int productId)
        {
            // Ties on display order are broken by id, so mappings with equal display order keep a
            // fixed sequence.
            return await _productElevStopTypeRepository.Table.Where(ps => ps.ProductId == productId)
                    .OrderBy(ps => ps.DisplayOrder).ThenBy(ps => ps.Id).ToListAsync();
        }
        /// <summary>
        /// Gets a Elev Stop Types mappings by Elev Stop Types identifier
        /// </summary>
        /// <param name="elevStopTypeId">The Elev Stop Types id</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>Product a Elev Stop Type mapping collection</returns>
        public virtual async Task<IPagedList<elev_product_stop_type>> GetProductElevStopTypesByElevStopTypeIdAsync(int elevStopTypeId,
             int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Id zero returns an empty page carrying the requested page index and size, so callers
            // can still render paging without a query.
            if (elevStopTypeId == 0)
                return new PagedList<elev_product_stop_type>(new List<elev_product_stop_type>(), pageIndex, pageSize);


            var productElevStopTypes = _productElevStopTypeRepository.Table;
            var products = _productRepository.Table;

            // The join drops mappings whose product is marked deleted, so the page count reflects
            // only live products; mappings pointing to missing products are also excluded by the
            // inner join.
            var query = from pm in productElevStopTypes
                        join p in products on pm.ProductId equals p.Id
                        where pm.ElevStopTypeId == elevStopTypeId
                        && !p.Deleted
                        orderby pm.DisplayOrder, pm.Id
                        select pm;

            // Paging happens in the database on the ordered query; ordering by display order then
            // id keeps page boundaries stable.
            var productElevStopTypes1 = await query.ToPagedListAsync(pageIndex, pageSize);
            return productElevStopTypes1 ;
        }
        /// <summary>
        /// Gets a product Elev Stop Type mapping 
        /// </summary>
        /// <param name="productElevStopTypeId">Product Elev Stop Type identifier</param>
        /// <returns>Product a Elev Stop Type mapping</returns>
        public virtual async Task<elev_product_stop_type> GetProductElevStopTypeByIdAsync(int productElevStopTypeId)
        {
            // No cache key is supplied, so the mapping is always read fresh from the database.
            return await _productElevStopTypeRepository.GetByIdAsync(productElevStopTypeId, cache => default);
        }


        /// <summary>
        /// Inserts a product elev Stop Types mapping
        /// </summary>
        /// <param name="productElevStopType">>Product a Elev Stop Type mapping</param>
        public virtual async Task InsertProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
        {
            await _productElevStopTypeRepository.InsertAsync(productElevStopType);
        }


        /// <summary>
        /// Updates the product Elev Stop Type mapping
        /// </summary>
        /// <param name="productElevStopType">>Product a Elev Stop Type mapping</param>
        public virtual async Task UpdateProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
        {

            await _productElevStopTypeRepository.UpdateAsync(productElevStopType);
        }
        /// <summary>
        /// Finds ELev and Product mapping
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="productId">Product identifier</param>
        /// <param name="elevStopTypeId">Elev Stop Type Identifier</param>
        /// <returns>Found mapping; null if none</returns>
        public virtual elev_product_stop_type FindProductElevStopType(IList<elev_product_stop_type> source,
            int productId, int elevStopTypeId)
        {
            // Searches an already loaded list in memory and returns the first match on both
            // product and stop type; with duplicates, later ones are ignored. An empty list
            // returns null.
            foreach (var productElevStopType in source)
                if (productElevStopType.ProductId == productId && productElevStopType.ElevStopTypeId == elevStopTypeId)
                    return productElevStopType;

            return null;
        }
        /// <summary>
        /// Delete a product Elev Stop Type mapping
        /// </summary>
        /// <param name="productElevStopType">Product Elev Stop Type mapping</param>
        public virtual async Task DeleteProductElevStopTypeAsync(elev_product_stop_type productElevStopType)
        {

            await _productElevStopTypeRepository.DeleteAsync(productElevStopType);
        }


        /// <summary>
        /// Deletes a stoptype
        /// </summary>
        /// <param name="elevStopType">stoptype</param>
        public virtual async Task DeleteElevStopTypeAsync(elev_stop_type elevStopType)
        {
            await _elevStopTypeRepository.DeleteAsync(elevStopType);
            await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStopTypesListPrefixCacheKey);
        }

        /// <summary>
        /// Gets stoptypes
        /// </summary>
        /// <param name="searchText">Search text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>stoptypes</returns>
        public virtual async Task<IPagedList<elev_stop_type>> GetAllElevStopTypesAsync(string searchText = null,
             int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // With empty search text, every stop type is returned unordered, in whatever order the
            // database gives. The two false arguments skip total counting and deleted filtering.
            return await _elevStopTypeRepository.GetAllPagedAsync(query =>
            {

                // A match in either the name or the full description is enough to include a stop
                // type.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText)
                    || pr.FullDescription.Contains(searchText));

                return query;
            }, pageIndex, pageSize, false, false);
        }


        /// <summary>
        /// Gets a stoptype by id
        /// </summary>
        /// <param name="elevStopTypeId">stoptype identifier</param>
        public virtual async Task<elev_stop_type> GetElevStopTypeByIdAsync(int elevStopTypeId)
        {
            // The default key means the stop type is not cached and each call queries the
            // database.
            return await _elevStopTypeRepository.GetByIdAsync(elevStopTypeId, cache => default);
        }

        /// <summary>
        /// Inserts a stoptype
        /// </summary>
        /// <param name="elevStopType">stoptype</param>

        public virtual async Task InsertElevStopTypeAsync(elev_stop_type elevStopType)
        {
            await _elevStopTypeRepository.InsertAsync(elevStopType);
            await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStopTypesListPrefixCacheKey);
        }

        /// <summary>
        /// Updates the stoptype
        /// </summary>
        /// <param name="elevStopType">stoptype</param>

        public virtual async Task UpdateElevStopTypeAsync(elev_stop_type elevStopType)
        {
            await _elevStopTypeRepository.UpdateAsync(elevStopType);
            await _staticCacheManager.RemoveByPrefixAsync(IxtetiaDefaults.ElevStopTypesListPrefixCacheKey);
        }

        #endregion
    }
}
