using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Elev DoorType service
    /// </summary>
    public class ElevDoorTypeService : IElevDoorTypeService
    {
        #region Fields
        private readonly IRepository<elev_door_type> _elevDoorTypeRepository;
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_product_door_type> _productElevDoorTypeRepository;
        private readonly IRepository<Nop.Core.Domain.Catalog.Product> _productRepository;
        #endregion

        #region Ctor

        public ElevDoorTypeService(IRepository<Product> productRepository,
            IRepository<elev_door_type> elevDoorTypeRepository,
                 IStaticCacheManager staticCacheManager,
            IRepository<elev_product_door_type> productElevDoorTypeRepository)
        {
            _productRepository = productRepository;
            _staticCacheManager = staticCacheManager;
            _elevDoorTypeRepository = elevDoorTypeRepository;
            _productElevDoorTypeRepository = productElevDoorTypeRepository;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Gets a product-elevdoortype mapping collection by elevdoortype identifier
        /// </summary>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <returns>Product-elevdoortype mapping collection</returns>
        public virtual async Task<IList<int>> GetProductsOfElevDoorTypeAsync(int? elevDoorTypeId)
        {
            // Zero is handled like null, so an unset door type id yields an empty list without
            // querying the table.
            if (elevDoorTypeId == null || elevDoorTypeId == 0)
                return new List<int>();

            // This returns only product ids in ascending order, not the mapping rows, and does not
            // join products, so ids of deleted products are included here.
            return await _productElevDoorTypeRepository.Table
                .Where(ps => ps.ElevDoorTypeId == elevDoorTypeId)
                .OrderBy(ps => ps.ProductId)
                .Select(ps => ps.ProductId)
                .ToListAsync();
        }

        /// <summary>
        /// Gets product elevdoortype mapping collection by product identifier
        /// </summary>
        /// <param name="productId">Product identifier</param>
        /// <returns>Product elevdoortype mapping collection</returns>
        public virtual async Task<IList<elev_product_door_type>> GetProductElevDoorTypesByProductIdAsync(int productId)
        {
            // Rows are ordered by DisplayOrder only, so the order among mappings with equal
            // DisplayOrder is not fixed.
            return await _productElevDoorTypeRepository.GetAllAsync(query => from psm in query
                                                                             where psm.ProductId == productId
                                                                             orderby psm.DisplayOrder
                                                                             select psm);
        }

        /// <summary>
        /// Gets product collection by elevdoortype identifier
        /// </summary>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>elevdoortype mappings</returns>
        public virtual async Task<IPagedList<elev_product_door_type>> GetProductElevDoorTypesByElevDoorTypeIdAsync(int elevDoorTypeId,
            int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // Id zero gets an empty page that still carries the caller's pageIndex and pageSize,
            // so paging code does not need a special case.
            if (elevDoorTypeId == 0)
                return new PagedList<elev_product_door_type>(new List<elev_product_door_type>(), pageIndex, pageSize);

            // The join drops mappings whose product is marked Deleted, so the total count can be
            // lower than the raw mapping count for this door type. The ordering by DisplayOrder
            // then Id keeps pages stable when display orders tie.
            return await (from pm in _productElevDoorTypeRepository.Table
                          join p in _productRepository.Table on pm.ProductId equals p.Id
                          where pm.ElevDoorTypeId == elevDoorTypeId && !p.Deleted
                          orderby pm.DisplayOrder, pm.Id
                          select pm).ToPagedListAsync(pageIndex, pageSize);
        }
        /// <summary>
        /// Gets a product elevdoortype mapping 
        /// </summary>
        /// <param name="productElevDoorTypeId">elevdoortype mapping identifier</param>
        /// <returns>ElevDoorType mapping</returns>
        public virtual async Task<elev_product_door_type> GetProductElevDoorTypeByIdAsync(int productElevDoorTypeId)
        {
            // The cache => null argument means this lookup does not use the static cache, so a
            // read right after an update sees the stored row.
            return await _productElevDoorTypeRepository.GetByIdAsync(productElevDoorTypeId, cache => null);
        }

        /// <summary>
        /// Inserts a product elevdoortype mapping
        /// </summary>
        /// <param name="productElevDoorType">>Product elevdoortype mapping</param>
        public virtual async Task InsertProductElevDoorTypeAsync(elev_product_door_type productElevDoorType)
        {
            await _productElevDoorTypeRepository.InsertAsync(productElevDoorType);
        }

        /// <summary>
        /// Updates the product elevdoortype mapping
        /// </summary>
        /// <param name="productElevDoorType">>Product elevdoortype mapping</param>
        public virtual async Task UpdateProductElevDoorTypeAsync(elev_product_door_type productElevDoorType)
        {
            await _productElevDoorTypeRepository.UpdateAsync(productElevDoorType);
        }

        /// <summary>
        /// Finds a product elevdoortype mapping
        /// </summary>
        /// <param name="source">Source</param>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <param name="productId">Product identifier</param>
        /// <returns>Product elevdoortype mapping</returns>
        public virtual elev_product_door_type FindProductElevDoorType(IList<elev_product_door_type> source,
            int productId, int elevDoorTypeId)
        {
            // This is a linear scan over an already loaded list with no database call. The first
            // match wins, so a duplicate pair in the list returns its earliest entry.
            foreach (var productSpore in source)
                if (productSpore.ProductId == productId && productSpore.ElevDoorTypeId == elevDoorTypeId)
                    return productSpore;

            // No match returns null rather than throwing, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Deletes a product elevdoor mapping
        /// </summary>
        /// <param name="productElevDoorType">Product elevdoor mapping</param>
        public virtual async Task DeleteProductElevDoorTypeAsync(elev_product_door_type productElevDoorType)
        {
            await _productElevDoorTypeRepository.DeleteAsync(productElevDoorType);
        }

        /// <summary>
        /// Deletes a elevDoorType
        /// </summary>
        /// <param name="elevDoorType">ElevDoorType</param>
        public virtual async Task DeleteElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            // Only the door type row is deleted here. Its product mappings are not removed by this
            // method.
            await _elevDoorTypeRepository.DeleteAsync(elevDoorType);
        }

        /// <summary>
        /// Gets all elevDoorTypes
        /// </summary>
        /// <returns>ElevDoorTypes</returns>
        public virtual async Task<IPagedList<elev_door_type>> GetAllElevDoorTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // A null or empty searchText returns every door type, paged. Otherwise a row matches
            // when either Name or FullDescription contains the text.
            return await _elevDoorTypeRepository.GetAllPagedAsync(query =>
            {
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Contains becomes a SQL LIKE, so whether the match is case sensitive follows
                    // the database collation.
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                pr.FullDescription.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize);
        }
        /// <summary>
        /// Gets a elevDoorType
        /// </summary>
        /// <param name="elevDoorTypeId">ElevDoorType identifier</param>
        /// <returns>ElevDoorType</returns>
        public virtual async Task<elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId)
        {
            // Passing cache => null skips the static cache, as with the mapping lookup.
            return await _elevDoorTypeRepository.GetByIdAsync(elevDoorTypeId, cache => null);
        }

        /// <summary>
        /// Inserts a elevDoorType
        /// </summary>
        /// <param name="elevDoorType">ElevDoorType</param>
        public virtual async Task InsertElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            await _elevDoorTypeRepository.InsertAsync(elevDoorType);

        }

        /// <summary>
        /// Updates the elevDoorType
        /// </summary>
        /// <param name="elevDoorType">ElevDoorType</param>
        public virtual async Task UpdateElevDoorTypeAsync(elev_door_type elevDoorType)
        {
            await _elevDoorTypeRepository.UpdateAsync(elevDoorType);
        }

        #endregion
    }
}
