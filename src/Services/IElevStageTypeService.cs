/*
 * Declares operations for elev_stage_type records and for elev_product_stage_type rows, which the
 * Find method matches by a product id and a stage type id. Callers can list the product ids of a
 * stage type and list pairings by product or by stage type. They can also pick one pairing out of
 * a list they already hold.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevStageTypeService
{
    /// <summary>
    /// Returns bare int ids rather than entities.
    /// </summary>
    Task<IList<int>> GetProductsOfElevStageTypeAsync(int elevStageTypeId);

    Task<IList<elev_product_stage_type>> GetProductElevStageTypesByProductIdAsync(int productId);

    /// <summary>
    /// Paged, unlike the by-product lookup above, which returns a plain IList.
    /// </summary>
    Task<IPagedList<elev_product_stage_type>> GetProductElevStageTypesByElevStageTypeIdAsync(int elevStageTypeId, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_product_stage_type> GetProductElevStageTypeByIdAsync(int productElevStageTypeId);

    Task InsertProductElevStageTypeAsync(elev_product_stage_type productElevStageType);

    Task UpdateProductElevStageTypeAsync(elev_product_stage_type productElevStageType);

    /// <summary>
    /// Synchronous, and it takes the list to search as an argument, so the caller supplies the rows
    /// to match, for example the result of GetProductElevStageTypesByProductIdAsync.
    /// </summary>
    elev_product_stage_type FindProductElevStageType(IList<elev_product_stage_type> source, int productId, int elevStageTypeId);

    Task DeleteProductElevStageTypeAsync(elev_product_stage_type productElevStageType);

    Task DeleteElevStageTypeAsync(elev_stage_type elevStageType);

    Task<IPagedList<elev_stage_type>> GetAllElevStageTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_stage_type> GetElevStageTypeByIdAsync(int elevStageTypeId);

    Task InsertElevStageTypeAsync(elev_stage_type elevStageType);

    Task UpdateElevStageTypeAsync(elev_stage_type elevStageType);
}
