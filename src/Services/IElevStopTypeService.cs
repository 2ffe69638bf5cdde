/*
 * Declares operations for elev_stop_type records and elev_product_stop_type rows, with the same
 * set of members as IElevStageTypeService but with stop types in place of stage types.
 */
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
    public interface IElevStopTypeService
    {
        /// <summary>
        /// Unlike GetProductsOfElevStageTypeAsync, the type id here is int?, so a caller may pass
        /// null; what null selects is left to the implementation.
        /// </summary>
        Task<IList<int>> GetProductsOfElevStopTypeAsync(int? elevStopTypeId);

        Task<IList<elev_product_stop_type>> GetProductElevStopTypesByProductIdAsync(int productId);

        Task<IPagedList<elev_product_stop_type>> GetProductElevStopTypesByElevStopTypeIdAsync(int elevStopTypeId, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_product_stop_type> GetProductElevStopTypeByIdAsync(int productElevStopTypeId);

        Task InsertProductElevStopTypeAsync(elev_product_stop_type productElevStopType);

        Task UpdateProductElevStopTypeAsync(elev_product_stop_type productElevStopType);

        /// <summary>
        /// Synchronous search over a caller-supplied list, matched by product id and stop type id.
        /// </summary>
        elev_product_stop_type FindProductElevStopType(IList<elev_product_stop_type> source, int productId, int elevStopTypeId);

        Task DeleteProductElevStopTypeAsync(elev_product_stop_type productElevStopType);

        Task DeleteElevStopTypeAsync(elev_stop_type elevStopType);

        /// <summary>
        /// Names its page index page, as IElevStopResonService does, rather than pageIndex.
        /// </summary>
        Task<IPagedList<elev_stop_type>> GetAllElevStopTypesAsync(string searchText = null, int page = 0, int pageSize = int.MaxValue);

        Task<elev_stop_type> GetElevStopTypeByIdAsync(int elevStopTypeId);

        Task InsertElevStopTypeAsync(elev_stop_type elevStopType);

        Task UpdateElevStopTypeAsync(elev_stop_type elevStopType);
    }
}
