// Stand-in for the Nop platform's product service, over the product table (Nop.Services).
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Data;

namespace Nop.Services.Catalog;

public partial class ProductService : IProductService
{
    private readonly IRepository<Product> _productRepository;

    public ProductService(IRepository<Product> productRepository)
    {
        _productRepository = productRepository;
    }

    public virtual async Task<Product> GetProductByIdAsync(int productId)
    {
        return productId > 0 ? await _productRepository.GetByIdAsync(productId) : null;
    }

    public virtual async Task<IList<Product>> GetProductsByIdsAsync(int[] productIds)
    {
        if (productIds == null || productIds.Length == 0)
            return new List<Product>();

        return await _productRepository.GetByIdsAsync(productIds);
    }

    /// <summary>The product's stock quantity; there are no warehouses or reservations here.</summary>
    public virtual Task<int> GetTotalStockQuantityAsync(Product product, bool useReservedQuantity = true, int warehouseId = 0)
    {
        ArgumentNullException.ThrowIfNull(product);
        // Returns StockQuantity whatever the product's inventory method, while the platform
        // returns 0 for a product that does not manage its stock.
        return Task.FromResult(product.StockQuantity);
    }

    /// <summary>
    /// Non-deleted products, filtered by keywords (in the name, or in the SKU when searchSku),
    /// product type, price range and, unless showHidden, published state (overridePublished
    /// forces either). The stand-in has no categories, manufacturers, vendors, warehouses, tags,
    /// specification attributes or store mappings, so those filters are not applied.
    /// </summary>
    public virtual async Task<IPagedList<Product>> SearchProductsAsync(
        int pageIndex = 0,
        int pageSize = int.MaxValue,
        IList<int> categoryIds = null,
        IList<int> manufacturerIds = null,
        int storeId = 0,
        int vendorId = 0,
        int warehouseId = 0,
        ProductType? productType = null,
        bool visibleIndividuallyOnly = false,
        bool excludeFeaturedProducts = false,
        decimal? priceMin = null,
        decimal? priceMax = null,
        int productTagId = 0,
        string keywords = null,
        bool searchDescriptions = false,
        bool searchManufacturerPartNumber = true,
        bool searchSku = true,
        bool searchProductTags = false,
        int languageId = 0,
        IList<SpecificationAttributeOption> filteredSpecOptions = null,
        ProductSortingEnum orderBy = ProductSortingEnum.Position,
        bool showHidden = false,
        bool? overridePublished = null)
    {
        return await _productRepository.GetAllPagedAsync(query =>
        {
            // visibleIndividuallyOnly, excludeFeaturedProducts, searchDescriptions and languageId
            // are ignored too, while in the platform visibleIndividuallyOnly keeps only products
            // shown individually and searchDescriptions also matches keywords in the descriptions.
            query = query.Where(p => !p.Deleted);

            if (overridePublished.HasValue)
            {
                var published = overridePublished.Value;
                query = query.Where(p => p.Published == published);
            }
            else if (!showHidden)
                query = query.Where(p => p.Published);

            if (productType.HasValue)
            {
                var productTypeId = (int)productType.Value;
                query = query.Where(p => p.ProductTypeId == productTypeId);
            }

            if (priceMin.HasValue)
            {
                var min = priceMin.Value;
                query = query.Where(p => p.Price >= min);
            }

            if (priceMax.HasValue)
            {
                var max = priceMax.Value;
                query = query.Where(p => p.Price <= max);
            }

            if (!string.IsNullOrWhiteSpace(keywords))
            {
                var words = keywords.Trim();
                query = searchSku
                    ? query.Where(p => p.Name.Contains(words) || p.Sku.Contains(words))
                    : query.Where(p => p.Name.Contains(words));
            }

            return orderBy switch
            {
                ProductSortingEnum.NameAsc => query.OrderBy(p => p.Name).ThenBy(p => p.Id),
                ProductSortingEnum.NameDesc => query.OrderByDescending(p => p.Name).ThenBy(p => p.Id),
                ProductSortingEnum.PriceAsc => query.OrderBy(p => p.Price).ThenBy(p => p.Id),
                ProductSortingEnum.PriceDesc => query.OrderByDescending(p => p.Price).ThenBy(p => p.Id),
                ProductSortingEnum.CreatedOn => query.OrderByDescending(p => p.CreatedOnUtc).ThenBy(p => p.Id),
                _ => query.OrderBy(p => p.Id)
            };
        }, pageIndex, pageSize);
    }
}
