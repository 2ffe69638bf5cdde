/*
 * Declares the service for elev_door_type records and for the elev_product_door_type rows linking
 * products to door types. Most members are asynchronous. One synchronous helper searches a list
 * that the caller has already loaded.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevDoorTypeService
    {
        /// <summary>
        /// The door type id is nullable, so a caller may pass null; the result is an IList of int
        /// product ids, not entities.
        /// </summary>
        Task<IList<int>> GetProductsOfElevDoorTypeAsync(int? elevDoorTypeId);

        Task<IList<elev_product_door_type>> GetProductElevDoorTypesByProductIdAsync(int productId);

        /// <summary>
        /// Paged read of link rows for one door type; pageSize defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_product_door_type>> GetProductElevDoorTypesByElevDoorTypeIdAsync(int elevDoorTypeId, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_product_door_type> GetProductElevDoorTypeByIdAsync(int productElevDoorTypeId);

        Task InsertProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);

        Task UpdateProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);

        /// <summary>
        /// Synchronous and given an in-memory IList, it picks the link for the productId and
        /// elevDoorTypeId pair from that list. Load the list first, for example with
        /// GetProductElevDoorTypesByProductIdAsync.
        /// </summary>
        elev_product_door_type FindProductElevDoorType(IList<elev_product_door_type> source, int productId, int elevDoorTypeId);

        Task DeleteProductElevDoorTypeAsync(elev_product_door_type productElevDoorType);

        Task DeleteElevDoorTypeAsync(elev_door_type elevDoorType);

        Task<IPagedList<elev_door_type>> GetAllElevDoorTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_door_type> GetElevDoorTypeByIdAsync(int elevDoorTypeId);

        Task InsertElevDoorTypeAsync(elev_door_type elevDoorType);

        Task UpdateElevDoorTypeAsync(elev_door_type elevDoorType);
    }
}
