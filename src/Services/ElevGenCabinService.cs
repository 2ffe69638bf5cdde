/*
 * Reads and writes cabin records and the product rows attached to them, each through its own
 * nopCommerce repository injected by the constructor. A product row belongs to a cabin only
 * through ElevGenCabinId. Deleting a cabin here does not remove its product rows, so callers clear
 * them with DeleteElevGenCabinProductAsync. Cabin listings go through the repository's paging,
 * while a cabin's products come back as one plain list.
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
    public class ElevGenCabinService : IElevGenCabinService
    {
        #region Fields

        /// <summary>
        /// Cabin table. Both repositories are set once in the constructor and never reassigned.
        /// </summary>
        private readonly IRepository<elev_gen_cabin> _elevGenCabinRepository;
        private readonly IRepository<elev_gen_cabin_product> _elevGenCabinProductRepository;


        #endregion

        #region Ctor

        public ElevGenCabinService(
            IRepository<elev_gen_cabin> elevGenCabinRepository,
            IRepository<elev_gen_cabin_product> elevGenCabinProductRepository
            )
        {
            _elevGenCabinRepository = elevGenCabinRepository;
            _elevGenCabinProductRepository = elevGenCabinProductRepository;
            
        }
        #endregion

        #region Methods

        public virtual async Task DeleteElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            await _elevGenCabinRepository.DeleteAsync(elevGenCabin);
        }

        public virtual async Task DeleteElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.DeleteAsync(elevGenCabinProduct);
        }

        /// <summary>
        /// Returns every product row whose ElevGenCabinId matches, in the order the database yields
        /// them. An id with no rows gives an empty list.
        /// </summary>
        public virtual async Task<IList<elev_gen_cabin_product>> GetAllElevGenCabinDProductsAsync(int elevGenCabinId)
        {
            var query = from sp in _elevGenCabinProductRepository.Table
                        where sp.ElevGenCabinId == elevGenCabinId
                        select sp;
            return await query.ToListAsync();
        }

        /// <summary>
        /// Both filters extend the same query, so they can apply together. With the defaults of
        /// page 0 and int.MaxValue, the whole filtered set comes back as a single page.
        /// </summary>
        public virtual async Task<IPagedList<elev_gen_cabin>> GetAllElevGenCabinsAsync(int elevManufactureOfId = 0,
                         string searchText = null,
                 int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevGenCabinRepository.GetAllPagedAsync(query =>
            {
                // Any non-zero id filters, negative ones included. Only 0 means no manufacturer
                // filter.
                if (elevManufactureOfId != 0)
                    query = query.Where(pr => pr.ElevManufactureOfId == elevManufactureOfId);

                // A null or empty search skips this step. Otherwise a cabin matches when the text
                // occurs anywhere in one of the four text columns, so "800" matches an
                // InternalSize of "800x1200".
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.InternalSize.Contains(searchText) || pr.Name.Contains(searchText) || pr.Description.Contains(searchText) || pr.EmergencyLighting.Contains(searchText));

                return query;
            }, pageIndex, pageSize);
        }

        public virtual async Task<elev_gen_cabin> GetElevGenCabinByIdAsync(int elevGenCabinId)
        {
            // The key factory returns default (null), which leaves the choice of cache key to the
            // repository.
            return await _elevGenCabinRepository.GetByIdAsync(elevGenCabinId, cache => default);
        }

        public virtual async Task<elev_gen_cabin_product> GetElevGenCabinProductByIdAsync(int elevGenCabinProductId)
        {
            return await _elevGenCabinProductRepository.GetByIdAsync(elevGenCabinProductId, cache => default);
        }

        public virtual async Task InsertElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            await _elevGenCabinRepository.InsertAsync(elevGenCabin);
        }

        public virtual async Task InsertElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.InsertAsync(elevGenCabinProduct);
        }

        public virtual async Task UpdateElevGenCabinAsync(elev_gen_cabin elevGenCabin)
        {
            await _elevGenCabinRepository.UpdateAsync(elevGenCabin);
        }

        public virtual async Task UpdateElevGenCabinProductAsync(elev_gen_cabin_product elevGenCabinProduct)
        {
            await _elevGenCabinProductRepository.UpdateAsync(elevGenCabinProduct);
        }
        #endregion
    }
}
