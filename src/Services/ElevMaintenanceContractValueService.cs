/*
 * Stores and reads contract value records and their detail rows, where each detail carries a pay
 * order, due date, payment amount and paid-off flag. Insert, update, delete and lookup by id pass
 * straight through to the repositories. The other reads link a customer to a detail list through
 * the contract table, whose rows hold the customer id, both approval flags and the contract value
 * id. Only the lookup of details by contract value id goes through the static cache, keyed per id.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using Nop.Services.Common;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevMaintenanceContractValueService
    /// </summary>
    public class ElevMaintenanceContractValueService : IElevMaintenanceContractValueService
    {
        #region Fields

        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;
        private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;
        /// <summary>
        /// Used only by the details-by-contract-value lookup, which caches one list per contract
        /// value id.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        /// <summary>
        /// Contract rows are the bridge between customers and detail rows: they hold CustomerId,
        /// the two approval flags and the ElevMaintenanceContractValueId that detail rows share.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
        /// <summary>
        /// Read only in the due-date query, to attach the customer entity to each reported detail.
        /// </summary>
        private readonly IRepository<Customer> _customerRepository;
        private readonly IGenericAttributeService _genericAttributeService;
        #endregion Fields

        #region Ctor

        public ElevMaintenanceContractValueService(
            IGenericAttributeService genericAttributeService,
            IRepository<Customer> customerRepository,
            IRepository<elev_maintenance_contract> elevMaintenanceContractRepository,
            IStaticCacheManager staticCacheManager,
            IRepository<elev_maintenance_contract_value> elevMaintenanceContractValueRepository,
            IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository)
        {
            _genericAttributeService = genericAttributeService;
            _customerRepository = customerRepository;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _staticCacheManager = staticCacheManager;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
            _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Deletes a ElevMaintenanceContractValue
        /// </summary>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        public virtual async Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // The entity goes to the repository as given; detail rows that point at this value are
            // not touched here.
            await _elevMaintenanceContractValueRepository.DeleteAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Deletes a ElevMaintenanceContractValueDetail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
        public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Gets all ElevMaintenanceContractValues
        /// </summary>
        /// <returns>ElevMaintenanceContractValues</returns>
        public virtual async Task<IPagedList<elev_maintenance_contract_value>> GetAllElevMaintenanceContractValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The filter lambda is applied to the repository query before paging, so the page
            // index and size count only matching rows.
            return await _elevMaintenanceContractValueRepository.GetAllPagedAsync(query =>
            {
                // A null or empty search text adds no filter and every row is paged.
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Substring match on Name only; for example "lift" matches a value named "Main
                    // lift plan".
                    query = query.Where(pr => pr.Name.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        /// <summary>
        /// Gets a ElevMaintenanceContractValue
        /// </summary>
        /// <param name="elevMaintenanceContractValueId">elevMaintenanceContractValue identifier</param>
        /// <returns>ElevMaintenanceContractValue</returns>
        public virtual async Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId)
        {
            // The lambda's result is passed to the repository as its cache key selector.
            return await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueId, cache => default);
        }

        /// <summary>
        /// Gets a ElevMaintenanceContractValueDetail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetailId">elevMaintenanceContractValueDetail identifier</param>
        /// <returns>ElevMaintenanceContractValueDetail</returns>
        public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
        {
            return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId, cache => default);
        }

        /// <summary>
        /// Gets ElevMaintenanceContractValueDetail by elevMaintenanceContractValue identifier
        /// </summary>
        /// <param name="elevMaintenanceContractValueId">The elevMaintenanceContractValue identifier</param>
        /// <returns>ElevMaintenanceContractValueDetail</returns>
        public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId)
        {
            // The key template is filled with the contract value id, so each id gets its own
            // cached list.
            var key = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevMaintenanceContractValueDetailByElevMaintenanceContractValueCacheKey, elevMaintenanceContractValueId);

            // On a cache miss the factory reads every detail row for that id; later calls with the
            // same key return the cached list.
            return await _staticCacheManager.GetAsync(key, async () =>
                await _elevMaintenanceContractValueDetailRepository.Table.Where(sp => sp.ElevMaintenanceContractValueId == elevMaintenanceContractValueId)
                        .OrderByDescending(sp => sp.ElevMaintenanceContractValueId).ToListAsync());
        }

        /// <summary>
        /// Inserts a ElevMaintenanceContractValue
        /// </summary>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        public virtual async Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.InsertAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Inserts a ElevMaintenanceContractValueDetail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
        public virtual async Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Updates the ElevMaintenanceContractValue
        /// </summary>
        /// <param name="elevMaintenanceContractValue">ElevMaintenanceContractValue</param>
        public virtual async Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.UpdateAsync(elevMaintenanceContractValue);
        }

        /// <summary>
        /// Updates the ElevMaintenanceContractValueDetail
        /// </summary>
        /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
        public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Returns the details of a contract the owner has approved and the customer has not,
        /// ordered by PayOrder ascending.
        /// </summary>
        public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByCustomerIdAsync(int customerId)
        {
            var elevMaintenanceContractValueQuery = _elevMaintenanceContractRepository.Table;
            // This query runs synchronously; with no ordering, which of several pending contracts
            // is picked is left to the database, and with none the id is the type's default value.
            var contractValue = elevMaintenanceContractValueQuery.Where(contract => contract.CustomerId == customerId && contract.ApprovedByOwner == true && contract.ApprovedByCustomer == false).Select(contract => contract.ElevMaintenanceContractValueId).FirstOrDefault();

            var elevMaintenanceContractValueDetailList = await _elevMaintenanceContractValueDetailRepository.GetAllAsync(query =>
            {
                // Ascending PayOrder puts the first instalment first, for example orders 1, 2, 3.
                return query.Where(sr => sr.ElevMaintenanceContractValueId == contractValue).OrderBy(sr => sr.PayOrder);
            }, null, false);

            return elevMaintenanceContractValueDetailList;
        }

        /// <summary>
        /// Finds the next unpaid detail for a customer whose contract both sides have approved, or
        /// null if there is none.
        /// </summary>
        public virtual async Task<elev_maintenance_contract_value_detail> GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(int customerId)
        {

            var elevMaintenanceContractQuery = _elevMaintenanceContractRepository.Table;

            // Both approval flags must be true; contracts still waiting on either side are
            // skipped.
            var list = elevMaintenanceContractQuery.Where(con => con.CustomerId == customerId && con.ApprovedByCustomer == true && con.ApprovedByOwner == true);

            var elevMaintenanceContractValueDetailList = _elevMaintenanceContractValueDetailRepository.Table;

            // Joining on the contract value id merges the detail rows of all of the customer's
            // approved contracts into one sequence.
            var query = from con in list
                        join cvd in elevMaintenanceContractValueDetailList on con.ElevMaintenanceContractValueId equals cvd.ElevMaintenanceContractValueId
                        select new
                        {
                            con,
                            cvd
                        };

            // Paid rows are dropped and the lowest PayOrder wins; for example with order 1 paid
            // and orders 2 and 3 unpaid, the order 2 detail is returned.
            var firstResult = await query
                .Where(x => x.cvd.PaidOff == false)
                .OrderBy(x => x.cvd.PayOrder)
                .Select(x => x.cvd)
                .FirstOrDefaultAsync();

            return firstResult;
        }

        /// <summary>
        /// Gets the maintenance payment due dates to inform customers about
        /// </summary>
        public virtual async Task<IList<InformCustomerMaintenancePaymentDueDateDto>> InformCustomerMaintenancePaymentDueDate()
        {
            // Every unpaid detail row whose due date has come is paired with the contracts that
            // share its contract value id; only the first one is kept, so a schedule used by
            // several contracts reports only one of them.
            var rows = await (from main in _elevMaintenanceContractValueDetailRepository.Table
                              where !main.PaidOff && main.DueDate <= DateTime.UtcNow
                              join contract in _elevMaintenanceContractRepository.Table on main.ElevMaintenanceContractValueId equals contract.ElevMaintenanceContractValueId
                              join customer in _customerRepository.Table on contract.CustomerId equals customer.Id
                              select new { main, contract, customer }).ToListAsync();

            // Grouping runs in memory on the fetched rows, giving one DTO per detail id; a null
            // Payment is reported as an instalment of 0.
            return rows.GroupBy(row => row.main.Id).Select(group => group.First()).Select(row => new InformCustomerMaintenancePaymentDueDateDto
            {
                Customer = row.customer,
                ContractValueDetail = row.main,
                DueDate = row.main.DueDate,
                Instalment = row.main.Payment ?? 0,
                ContractNum = row.contract.MaintenanceContractNum,
                StoreId = row.contract.StoreId
            }).ToList();
        }

        #endregion Methods
    }
}
