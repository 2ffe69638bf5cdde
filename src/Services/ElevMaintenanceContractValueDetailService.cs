/*
 * Reads and writes maintenance contract value detail rows through the repository: a filtered,
 * paged search, lookups by id and by contract value id, a full cached list, and insert, update and
 * delete. The search starts from the detail table as an IQueryable and stacks optional due-date,
 * paid-state and text filters. It then adds customer, corporation and store filters, each written
 * as a subquery that links a detail's contract value id to matching contracts, and finally orders
 * and pages the result. Of the reads, only the full list and the per-contract-value list go
 * through the static cache manager, each under its own key.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

/// <summary>
/// ElevMaintenanceContractValueDetail service
/// </summary>
public class ElevMaintenanceContractValueDetailService : IElevMaintenanceContractValueDetailService
{
    #region Fields

    private readonly IStaticCacheManager _staticCacheManager;
    private readonly ILocalizationService _localizationService;
    private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;
    /// <summary>
    /// The contract table links details to customers, corporations and stores in the search
    /// filters, through the contract value id held by both tables.
    /// </summary>
    private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;
    private readonly IRepository<Customer> _customerRepository;
    private readonly IRepository<elev_corporation> _elevCorporationRepository;
    private readonly IRepository<Store> _storeRepository;
    #endregion

    #region Ctor

    public ElevMaintenanceContractValueDetailService(IRepository<Store> storeRepository,
        IRepository<elev_corporation> elevCorporationRepository,
        IRepository<Customer> customerRepository,
        IRepository<elev_maintenance_contract> elevContractRepository,
        IStaticCacheManager staticCacheManager,
        ILocalizationService localizationService,
        IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository)
    {
        _storeRepository = storeRepository;
        _elevCorporationRepository = elevCorporationRepository;
        _customerRepository = customerRepository;
        _elevMaintenanceContractRepository = elevContractRepository;
        _staticCacheManager = staticCacheManager;
        _localizationService = localizationService;
        _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Gets all elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="createdFromUtc">Filter by created date from (UTC); null to load all</param>
    /// <param name="createdToUtc">Filter by created date to (UTC); null to load all</param>
    /// <param name="customerId"></param>
    /// <param name="storeId"></param>
    /// <param name="searchText"></param>
    /// <param name="searchCorporationId"></param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>ElevMaintenanceContractValueDetail</returns>
    public virtual async Task<IPagedList<elev_maintenance_contract_value_detail>> GetAllElevMaintenanceContractValueDetailAsync(DateTime? createdFromUtc = null,
        DateTime? createdToUtc = null,
        int customerId = 0,
        int storeId = 0,
        string searchText = null,
        int searchCorporationId = 0,
        int pageIndex = 0,
        int pageSize = int.MaxValue,
        bool? overridePaidOrNot = null)
    {
        // Table is only a query here; nothing runs against the database until ToPagedListAsync, so
        // every filter below is composed into a single query.
        var query = _elevMaintenanceContractValueDetailRepository.Table;
        // These tables are only referenced inside the filter lambdas, so they become subqueries of
        // the one query rather than separate loads.
        var queryCustomer = _customerRepository.Table;
        var queryContract = _elevMaintenanceContractRepository.Table;
        var queryCorporation = _elevCorporationRepository.Table;
        var queryStore = _storeRepository.Table;

        #region filter

        // The created-from and created-to parameters bound DueDate, not a creation time. Both
        // bounds are inclusive, so a detail whose DueDate equals createdToUtc exactly is kept.
        if (createdFromUtc.HasValue)
            query = query.Where(c => createdFromUtc.Value <= c.DueDate);
        if (createdToUtc.HasValue)
            query = query.Where(c => createdToUtc.Value >= c.DueDate);
        // Null keeps both paid and unpaid details; true or false keeps only details whose PaidOff
        // matches.
        if (overridePaidOrNot != null)
            query = query.Where(pr => pr.PaidOff == overridePaidOrNot.Value);
        // A null or empty search text adds no filter. Otherwise a detail is kept when the text
        // occurs in either Name or PaymentCondition.
        if (!string.IsNullOrEmpty(searchText))
        {
            query = query.Where(pr => pr.Name.Contains(searchText) || pr.PaymentCondition.Contains(searchText));
        }

        // A customerId of zero or below skips this filter. Because the contract is joined to the
        // customer table, a contract whose customer row does not exist never matches.
        if (customerId > 0)
        {
            // Each related filter keeps the details whose ElevMaintenanceContractValueId matches a
            // contract of the customer, corporation or store, so the filters stack with an AND on
            // top of the date, paid and text filters already applied.
            query = query.Where(q => queryContract.Join(queryCustomer, con => con.CustomerId, c => c.Id, (con, c) => new { con, c })
                .Where(h => h.c.Id == customerId)
                .Select(h => h.con).Any(cc => cc.ElevMaintenanceContractValueId == q.ElevMaintenanceContractValueId));
        }

        if (searchCorporationId > 0)
        {
            // A detail is kept only when its contract value id matches a contract of this
            // corporation. If several contracts share one contract value id, the detail is still
            // returned once.
            query = query.Where(q => queryContract.Join(queryCorporation, con => con.CorporateId, c => c.Id, (con, c) => new { con, c })
                .Where(h => h.c.Id == searchCorporationId)
                .Select(h => h.con).Any(cc => cc.ElevMaintenanceContractValueId == q.ElevMaintenanceContractValueId));
        }

        // Same shape as the customer and corporation filters. A storeId of zero or below skips it,
        // and a contract whose StoreId has no Store row never matches.
        if (storeId > 0)
        {
            query = query.Where(q => queryContract.Join(queryStore, con => con.StoreId, s => s.Id, (con, s) => new { con, s })
                .Where(h => h.s.Id == storeId)
                .Select(h => h.con).Any(cc => cc.ElevMaintenanceContractValueId == q.ElevMaintenanceContractValueId));
        }

        #endregion

        // The Id tie-breaker gives details with equal due dates a fixed order, so rows are not
        // repeated or skipped from one page to the next.
        query = query.OrderBy(pr => pr.DueDate).ThenBy(pr => pr.Id);

        // pageIndex is zero-based. With the default pageSize of int.MaxValue, every matching
        // detail comes back in the first page.
        return await query.ToPagedListAsync(pageIndex, pageSize);
    }

    /// <summary>
    /// Delete an elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
    public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        // Deletes only the entity passed in; other details of the same contract value are
        // untouched.
        await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
    }


    /// <summary>
    /// Delete an elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValue">elevMaintenanceContractValue</param>
    public virtual async Task DeleteElevMaintenanceContractValueDetailsAsync(int elevMaintenanceContractValue)
    {
        // Loads every detail whose ElevMaintenanceContractValueId equals the argument so that they
        // can all be deleted in one repository call. With no matches, the list is empty.
        var _table = await _elevMaintenanceContractValueDetailRepository.GetAllAsync(query =>
        {
            return query.Where(sr => sr.ElevMaintenanceContractValueId == elevMaintenanceContractValue);
        });

        await _elevMaintenanceContractValueDetailRepository.DeleteAsync(_table);
    }

    /// <summary>
    /// Gets a elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValueDetailId">elevMaintenanceContractValueDetail identifier</param>
    /// <returns>ElevMaintenanceContractValueDetail</returns>
    public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
    {
        // The cache-key function returns default, so no cache key is supplied for this lookup and
        // the row is read by id through the repository.
        return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId, cache => default);
    }

    /// <summary>
    /// Gets all elevMaintenanceContractValueDetail
    /// </summary>
    /// <returns>ElevMaintenanceContractValueDetail</returns>
    public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsAsync()
    {
        // Ordered by DueDate descending, the reverse of the search method's ascending order.
        var query = from sp in _elevMaintenanceContractValueDetailRepository.Table
                    orderby sp.DueDate descending
                    select sp;
        // The key takes no parameters, so every caller shares one cached list of all details. The
        // query runs only when the key is missing, and later calls return the stored list until
        // that key is removed or expires.
        var elevMaintenanceContractValueDetails = _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevMaintenanceContractValueDetailNoConditionsCacheKey), async () => await query.ToListAsync());

        // Awaits the cache task started above, which yields either the stored list or the freshly
        // loaded one.
        return await elevMaintenanceContractValueDetails;
    }

    /// <summary>
    /// Gets elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValueId">elevMaintenanceContractValueId identifier</param>
    /// <returns>ElevMaintenanceContractValueDetail</returns>
    public virtual async Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId)
    {
        // The contract value id is part of the key, so each contract value id's details are cached
        // separately.
        var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevMaintenanceContractValueDetailByElevMaintenanceContractValueCacheKey, elevMaintenanceContractValueId);
        return await _staticCacheManager.GetAsync(cacheKey, async () =>
            await _elevMaintenanceContractValueDetailRepository.Table.Where(sp => sp.ElevMaintenanceContractValueId == elevMaintenanceContractValueId)
            .OrderByDescending(sp => sp.ElevMaintenanceContractValueId).ToListAsync());
    }

    /// <summary>
    /// Inserts an elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
    public virtual async Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        // Nothing in this method removes the two cache keys used by the getters above.
        await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
    }

    /// <summary>
    /// Updates the elevMaintenanceContractValueDetail
    /// </summary>
    /// <param name="elevMaintenanceContractValueDetail">ElevMaintenanceContractValueDetail</param>
    public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
    {
        // As with insert and delete, the write goes straight to the repository, and this method
        // does not touch either cached list.
        await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
    }

    #endregion
}
