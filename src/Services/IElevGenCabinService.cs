/*
 * Declares asynchronous operations for elev_gen_cabin records and their elev_gen_cabin_product
 * rows. It combines a filtered paged search over cabins, an unpaged product list per cabin, and
 * single-row create, read, update and delete for both types.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Services.Localization;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using System.Xml.XPath;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenCabinService
    {
        Task DeleteElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        /// <summary>
        /// Returns a plain IList of products for one cabin id, with no paging; the name's
        /// "DProducts" spelling must be used as written.
        /// </summary>
        Task<IList<elev_gen_cabin_product>> GetAllElevGenCabinDProductsAsync(int elevGenCabinId);

        /// <summary>
        /// elevManufactureOfId defaults to 0 and title to null, and pageSize int.MaxValue lets page
        /// 0 hold every match.
        /// </summary>
        Task<IPagedList<elev_gen_cabin>> GetAllElevGenCabinsAsync(int elevManufactureOfId = 0, string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_gen_cabin> GetElevGenCabinByIdAsync(int elevGenCabinId);

        Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId);

        Task InsertElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);

        Task UpdateElevGenCabinAsync(elev_gen_cabin elevGenCabin);

        Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct);
    }
}
