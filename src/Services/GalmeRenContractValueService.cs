/*
 * Stores contract value records and their instalment detail rows through nopCommerce repositories,
 * and answers payment questions by joining those rows with contracts and customers. Insert, update
 * and delete pass the entity straight to the matching repository, while the by-id lookups and the
 * per-value detail list are served through caches. A contract points to its instalment schedule
 * through GalmeRenContractValueId, and each detail row carries that same id along with PayOrder,
 * DueDate, PaidOff and Payment. The two customer-based queries first pick one matching contract
 * for the customer, then read that contract's detail rows, so further contracts of the same
 * customer are not consulted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Threading.Tasks;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using Nop.Services.Common;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// galmeren_contract_value service
    /// </summary>
    public class GalmeRenContractValueService : IGalmeRenContractValueService
    {
        #region Fields

        private readonly IRepository<galmeren_contract_value> _galmeRenContractValueRepository;
        private readonly IRepository<galmeren_contract_value_detail> _galmeRenContractValueDetailRepository;
        /// <summary>
        /// Used directly only for the detail list keyed by contract value id; the by-id lookups
        /// rely on the repositories' own caching instead.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_contract> _elevContractRepository;
        private readonly IRepository<elev_quote> _elevQuoteRepository;
        /// <summary>
        /// Joined in InformCustomerPaymentDueDate so that each due instalment can carry the
        /// customer it belongs to.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;
        private readonly IGenericAttributeService _genericAttributeService;

        #endregion

        #region Ctor

        public GalmeRenContractValueService(IGenericAttributeService genericAttributeService, IRepository<Customer> customerRepository, IRepository<elev_quote> elevQuoteRepository, IRepository<elev_contract> elevContractRepository, IStaticCacheManager staticCacheManager, IRepository<galmeren_contract_value> galmeRenContractValueRepository, IRepository<galmeren_contract_value_detail> galmeRenContractValueDetailRepository)
        {
            _genericAttributeService = genericAttributeService;
            _customerRepository = customerRepository;
            _elevQuoteRepository = elevQuoteRepository;
            _elevContractRepository = elevContractRepository;
            _staticCacheManager = staticCacheManager;
            _galmeRenContractValueRepository = galmeRenContractValueRepository;
            _galmeRenContractValueDetailRepository = galmeRenContractValueDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a galmeren_contract_value
        /// </summary>
        /// <param name="galmeRenContractValue">galmeren_contract_value</param>
        public virtual async Task DeleteGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue)
        {
            await _galmeRenContractValueRepository.DeleteAsync(galmeRenContractValue);
        }

        /// <summary>
        /// Deletes a galmeren_contract_value_detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">galmeren_contract_value_detail</param>
        public virtual async Task DeleteGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.DeleteAsync(galmeRenContractValueDetail);
        }

        /// <summary>
        /// Gets all galmeren_contract_value
        /// </summary>
        public virtual async Task<IPagedList<galmeren_contract_value>> GetAllGalmeRenContractValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // A null or empty searchText leaves the query unfiltered, otherwise only records whose
            // Name contains the text are kept; with the default pageSize of int.MaxValue
            // everything comes back as one page, and the two false flags ask for the items rather
            // than just a total count and leave out soft-deleted rows where the entity supports
            // them.
            return await _galmeRenContractValueRepository.GetAllPagedAsync(query =>
            {
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText));

                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a galmeren_contract_value 
        /// </summary>
        /// <param name="galmeRenContractValueId">The galmeren_contract_value identifier</param>
        /// <returns>galmeren_contract_value</returns>
        public virtual async Task<galmeren_contract_value> GetGalmeRenContractValueByIdAsync(int galmeRenContractValueId)
        {
            // Returning default from the key selector makes the repository fall back to its
            // standard per-entity cache key, so repeated lookups of the same id are served from
            // the cache rather than the table.
            return await _galmeRenContractValueRepository.GetByIdAsync(galmeRenContractValueId, cache => default);
        }

        /// <summary>
        /// Gets a galmeren_contract_value_detail 
        /// </summary>
        /// <param name="galmeRenContractValueDetailId">The galmeren_contract_value_detail identifier</param>
        /// <returns>galmeren_contract_value_detail</returns>
        public virtual async Task<galmeren_contract_value_detail> GetGalmeRenContractValueDetailByIdAsync(int galmeRenContractValueDetailId)
        {
            // Same default per-entity caching as the contract value lookup above.
            return await _galmeRenContractValueDetailRepository.GetByIdAsync(galmeRenContractValueDetailId, cache => default);
        }

        /// <summary>
        /// Gets all galmeren_contract_value_detail
        /// </summary>
        public virtual async Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(int galmeRenContractValueId)
        {
            // The contract value id is part of the key, so every schedule gets its own cache entry
            // and a second call with the same id is answered without a query.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenContractValueDetailByGalmeRenContractValueCacheKey, galmeRenContractValueId);

            // The delegate runs only on a cache miss; its result list is stored under the key and
            // returned to later callers.
            return await _staticCacheManager.GetAsync(key, async () =>
            {
                return await _galmeRenContractValueDetailRepository.Table
                .Where(sp => sp.GalmeRenContractValueId == galmeRenContractValueId)
                .OrderByDescending(sp => sp.GalmeRenContractValueId)
                .ToListAsync();
            });
        }

        /// <summary>
        /// Insert a galmeren_contract_value
        /// </summary>
        /// <param name="galmeRenContractValue">galmeren_contract_value</param>
        public virtual async Task InsertGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue)
        {
            await _galmeRenContractValueRepository.InsertAsync(galmeRenContractValue);
        }

        /// <summary>
        /// Insert a galmeren_contract_value_detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">galmeren_contract_value_detail</param>
        public virtual async Task InsertGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.InsertAsync(galmeRenContractValueDetail);
        }

        /// <summary>
        /// Updates the galmeren_contract_value
        /// </summary>
        /// <param name="galmeRenContractValue">galmeren_contract_value</param>
        public virtual async Task UpdateGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue)
        {
            await _galmeRenContractValueRepository.UpdateAsync(galmeRenContractValue);
        }

        /// <summary>
        /// Updates the galmeren_contract_value_detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">galmeren_contract_value_detail</param>
        public virtual async Task UpdateGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.UpdateAsync(galmeRenContractValueDetail);
        }

        /// <summary>
        /// Gets all galmeren_contract_value_detail
        /// </summary>
        public virtual async Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByCustomerIdAsync(int customerId)
        {
            var query = _elevContractRepository.Table;
            // Picks the schedule id of the customer's first contract that the owner has approved
            // and the customer has not yet approved; when none matches, FirstOrDefault yields the
            // default value of that id type, and the detail query below then filters on that
            // default.
            var contractValue = query.Where(contract =>
                    contract.CustomerId == customerId && contract.ApprovedByOwner == true && contract.ApprovedByCustomer == false)
                .Select(contract => contract.GalmeRenContractValueId)
                .FirstOrDefault();

            // The null cache key makes this a fresh database read every time, the false flag
            // excludes soft-deleted rows, and sorting by PayOrder returns the instalments in
            // payment sequence, e.g. rows with PayOrder 3, 1, 2 come back as 1, 2, 3.
            return await _galmeRenContractValueDetailRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.GalmeRenContractValueId == contractValue).OrderBy(sr => sr.PayOrder);
            }, null, false);
        }

        /// <summary>
        /// Gets the payment due dates to inform customers about
        /// </summary>
        public virtual async Task<IList<InformCustomerPaymentDueDateDto>> InformCustomerPaymentDueDate()
        {
            // Every unpaid detail row whose due date has come is paired with the contracts that
            // share its contract value id; only the first one is kept, so a schedule used by
            // several contracts reports only one of them.
            var rows = await (from main in _galmeRenContractValueDetailRepository.Table
                              where !main.PaidOff && main.DueDate <= DateTime.UtcNow
                              join contract in _elevContractRepository.Table on main.GalmeRenContractValueId equals contract.GalmeRenContractValueId
                              join customer in _customerRepository.Table on contract.CustomerId equals customer.Id
                              select new { main, contract, customer }).ToListAsync();

            // Example: if detail row 7 is due and two contracts share its schedule, the join
            // yields two rows with main.Id 7; grouping on 7 and taking First leaves a single DTO
            // built from whichever row came first. A null Payment is reported as an instalment of
            // 0.
            return rows.GroupBy(row => row.main.Id).Select(group => group.First()).Select(row => new InformCustomerPaymentDueDateDto
            {
                Customer = row.customer,
                ContractValueDetail = row.main,
                DueDate = row.main.DueDate,
                Instalment = row.main.Payment ?? 0,
                ContractNum = row.contract.ContractNum,
                StoreId = row.contract.StoreId
            }).ToList();
        }

        /// <summary>
        /// Gets the next galmeren_contract_value_detail ready to be paid
        /// </summary>
        public virtual async Task<galmeren_contract_value_detail> GetReadyToPaidContractValueDetailByCustomerIdAsync(int customerId)
        {
            var query = _elevContractRepository.Table;
            // Only the customer's first contract is considered.
            var contract = query.Where(contract => contract.CustomerId == customerId).FirstOrDefault();

            // A customer with no contract at all gets null without the detail table being queried.
            if (contract == null)
                return null;

            // An instalment counts as ready when it is not paid off and its due date has come.
            // The one with the lowest PayOrder is returned, or null when none qualify.
            return await _galmeRenContractValueDetailRepository.Table
                .Where(sr => sr.GalmeRenContractValueId == contract.GalmeRenContractValueId &&
                             !sr.PaidOff && sr.DueDate <= DateTime.UtcNow).OrderBy(sr => sr.PayOrder)
                .Take(1).FirstOrDefaultAsync();
        }

        #endregion
    }
}
