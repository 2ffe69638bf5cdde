/*
 * Handles emergency-security records and their product rows, each through its own repository, so a
 * caller can edit a record and its products from one service. Every read here goes straight to the
 * database, without the static cache that the product service uses for its lists. A product
 * belongs to a record through ElevGenEmergencySecurityId. Deleting a record through this class
 * leaves its product rows in place.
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
    public class ElevGenEmergencySecurityService : IElevGenEmergencySecurityService
    {
        #region Fields

        /// <summary>
        /// Emergency-security records. Both repositories are set once in the constructor.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security> _elevGenEmergencySecurityRepository;
        /// <summary>
        /// Product rows, also reachable through the product service. Writes made here are not tied
        /// to that service's cached lists.
        /// </summary>
        private readonly IRepository<elev_gen_emergency_security_product> _elevGenEmergencySecurityProductRepository;


        #endregion

        #region Ctor

        public ElevGenEmergencySecurityService(
            IRepository<elev_gen_emergency_security> elevGenEmergencySecurityRepository,
            IRepository<elev_gen_emergency_security_product> elevGenEmergencySecurityProductRepository
            )
        {
            _elevGenEmergencySecurityRepository = elevGenEmergencySecurityRepository;
            _elevGenEmergencySecurityProductRepository = elevGenEmergencySecurityProductRepository;
            
        }
        #endregion

        #region Methods

        public virtual async Task DeleteElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            await _elevGenEmergencySecurityRepository.DeleteAsync(elevGenEmergencySecurity);
        }

        public virtual async Task DeleteElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.DeleteAsync(elevGenEmergencySecurityProduct);
        }

        /// <summary>
        /// Fetches one record's product rows directly rather than from a per-record cache, so the
        /// result matches the table at call time. An id with no rows yields an empty list.
        /// </summary>
        public virtual async Task<IList<elev_gen_emergency_security_product>> GetAllElevGenEmergencySecurityDProductsAsync(int elevGenEmergencySecurityId)
        {
            var query = from sp in _elevGenEmergencySecurityProductRepository.Table
                        where sp.ElevGenEmergencySecurityId == elevGenEmergencySecurityId
                        select sp;
            return await query.ToListAsync();
        }

        /// <summary>
        /// Paged search. With page 0 and int.MaxValue as page size, the whole result is one page.
        /// Only the search text narrows the query, and a null or empty one returns all records.
        /// </summary>
        public virtual async Task<IPagedList<elev_gen_emergency_security>> GetAllElevGenEmergencySecuritysAsync(int elevManufactureOfId = 0,
                         string searchText = null,
                 int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevGenEmergencySecurityRepository.GetAllPagedAsync(query =>
            {

                // Matches the text anywhere in the name or either electrical-connection column.
                // For example, "230" matches an ElectricalConnectionsName that contains "230V".
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.ElectricalConnectionsName.Contains(searchText) || pr.ElectricalConnectionsNameDescription.Contains(searchText));

                return query;
            }, pageIndex, pageSize);
        }

        public virtual async Task<elev_gen_emergency_security> GetElevGenEmergencySecurityByIdAsync(int elevGenEmergencySecurityId)
        {
            // The key factory yields default (null), which leaves the choice of cache key to the
            // repository.
            return await _elevGenEmergencySecurityRepository.GetByIdAsync(elevGenEmergencySecurityId, cache => default);
        }

        public virtual async Task<elev_gen_emergency_security_product> GetElevGenEmergencySecurityProductByIdAsync(int elevGenEmergencySecurityProductId)
        {
            return await _elevGenEmergencySecurityProductRepository.GetByIdAsync(elevGenEmergencySecurityProductId, cache => default);
        }

        public virtual async Task InsertElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            await _elevGenEmergencySecurityRepository.InsertAsync(elevGenEmergencySecurity);
        }

        /// <summary>
        /// Product insert and update act on one row each. To attach a product to its record, the
        /// caller sets ElevGenEmergencySecurityId before the call.
        /// </summary>
        public virtual async Task InsertElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.InsertAsync(elevGenEmergencySecurityProduct);
        }

        public virtual async Task UpdateElevGenEmergencySecurityAsync(elev_gen_emergency_security elevGenEmergencySecurity)
        {
            await _elevGenEmergencySecurityRepository.UpdateAsync(elevGenEmergencySecurity);
        }

        public virtual async Task UpdateElevGenEmergencySecurityProductAsync(elev_gen_emergency_security_product elevGenEmergencySecurityProduct)
        {
            await _elevGenEmergencySecurityProductRepository.UpdateAsync(elevGenEmergencySecurityProduct);
        }
        #endregion
    }
}
