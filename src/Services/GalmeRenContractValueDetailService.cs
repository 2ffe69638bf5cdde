using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Galmeren contract value detail service
    /// </summary>
    public class GalmeRenContractValueDetailService : IGalmeRenContractValueDetailService
    {
        #region Fields

        private readonly IStaticCacheManager _staticCacheManager;
        private readonly ILocalizationService _localizationService;
        private readonly IRepository<galmeren_contract_value_detail> _galmeRenContractValueDetailRepository;
        private readonly IRepository<elev_contract> _elevContractRepository;
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<elev_corporation> _elevCorporationRepository;
        private readonly IRepository<Store> _storeRepository;

        #endregion

        #region Ctor

        public GalmeRenContractValueDetailService(IRepository<Store> storeRepository,
            IRepository<elev_corporation> elevCorporationRepository,
            IRepository<Customer> customerRepository,
            IRepository<elev_contract> elevContractRepository,
            IStaticCacheManager staticCacheManager,
            ILocalizationService localizationService,
            IRepository<galmeren_contract_value_detail> galmeRenContractValueDetailRepository)
        {
            _storeRepository = storeRepository;
            _elevCorporationRepository = elevCorporationRepository;
            _customerRepository = customerRepository;
            _elevContractRepository = elevContractRepository;
            _staticCacheManager = staticCacheManager;
            _localizationService = localizationService;
            _galmeRenContractValueDetailRepository = galmeRenContractValueDetailRepository;
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Gets all contract value details
        /// </summary>
        /// <param name="createdFromUtc">Due date from</param>
        /// <param name="createdToUtc">Due date to</param>
        /// <param name="customerId">Customer identifier</param>
        /// <param name="storeId">Store identifier</param>
        /// <param name="searchText">Search text</param>
        /// <param name="searchStageId">Stage identifier</param>
        /// <param name="searchCorporationId">Corporation identifier</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <param name="overridePaidOrNot">Paid state</param>
        /// <returns>Contract value details</returns>
        public virtual async Task<IPagedList<galmeren_contract_value_detail>> GetAllGalmeRenContractValueDetailAsync(
            DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int customerId = 0, int storeId = 0, string searchText = null,
           int searchStageId = 0,int searchCorporationId=0, int pageIndex = 0, int pageSize = int.MaxValue, bool? overridePaidOrNot = null)
        {
            var galmeRenContractValueDetails = _galmeRenContractValueDetailRepository.Table;
            var customers=_customerRepository.Table;
            var elevConracts=_elevContractRepository.Table;
            var elevCorporates=_elevCorporationRepository.Table;
            var stores=_storeRepository.Table;
            // Both date bounds are inclusive. A "to" value at midnight excludes payments due later
            // that same day.
            if (createdFromUtc.HasValue)
                galmeRenContractValueDetails = galmeRenContractValueDetails.Where(c => createdFromUtc.Value <= c.DueDate);

            if (createdToUtc.HasValue)
                galmeRenContractValueDetails = galmeRenContractValueDetails.Where(c => createdToUtc.Value >= c.DueDate);

            // Null leaves paid and unpaid rows alike; true or false keeps only that state.
            if (overridePaidOrNot.HasValue)
                galmeRenContractValueDetails = galmeRenContractValueDetails.Where(pr => pr.PaidOff == overridePaidOrNot.Value);

            if (searchStageId > 0)
                galmeRenContractValueDetails = galmeRenContractValueDetails.Where(pr => pr.ElevStageId == searchStageId);

            // Matches on either Name or PaymentCondition. An empty string applies no text filter.
            if (!String.IsNullOrEmpty(searchText))
                galmeRenContractValueDetails = galmeRenContractValueDetails.Where(pr => pr.Name.Contains(searchText)||pr.PaymentCondition.Contains(searchText));

            // Keeps only details whose GalmeRenContractValueId equals the GalmeRenContractValueId of
            // a contract owned by this customer, which narrows the query built so far. If several
            // contracts share one value id, each matching detail is still returned once.
            if(customerId > 0)
                galmeRenContractValueDetails=galmeRenContractValueDetails.Where(q => (from con in elevConracts join c in customers on con.CustomerId equals c.Id where c.Id == customerId select con).Any(cc => cc.GalmeRenContractValueId == q.GalmeRenContractValueId));

            // Applied after the customer filter, so both filters hold together: the detail must
            // belong to a contract of the given corporation too. A corporation with no contracts
            // yields an empty page.
            if(searchCorporationId>0)
                galmeRenContractValueDetails= galmeRenContractValueDetails.Where(q => (from con in elevConracts join c in elevCorporates on con.CorporateId equals c.Id where c.Id == searchCorporationId select con).Any(cc => cc.GalmeRenContractValueId == q.GalmeRenContractValueId));

            // The store filter narrows the same chain again. Zero or a negative id means "all
            // stores", like the other identifier filters.
            if(storeId>0)
                galmeRenContractValueDetails= galmeRenContractValueDetails.Where(q => (from con in elevConracts join s in stores on con.StoreId equals s.Id where s.Id == storeId select con).Any(cc => cc.GalmeRenContractValueId == q.GalmeRenContractValueId));


            // DueDate alone can tie, so Id is the secondary key that keeps paging stable. Without
            // it, rows with the same due date could move between pages from one request to the
            // next.
            galmeRenContractValueDetails=galmeRenContractValueDetails.OrderByDescending(pr => pr.DueDate).ThenBy(pr => pr.Id);

            // The default pageSize of int.MaxValue returns every match on page 0.
            return await galmeRenContractValueDetails.ToPagedListAsync(pageIndex, pageSize);
        }

        /// <summary>
        /// Deletes a contract value detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Contract value detail</param>
        public virtual async Task DeleteGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.DeleteAsync(galmeRenContractValueDetail);
        }

        /// <summary>
        /// Removes every detail of one contract value in one call. If none exist, an empty list is
        /// passed to the repository.
        /// </summary>
        public virtual async Task DeleteGalmeRenContractValueDetailsAsync(int galmeRenContractValue)
        {
            IList<galmeren_contract_value_detail> galmeRenContractValueDetails= (await _galmeRenContractValueDetailRepository.GetAllAsync(query=>query.Where(sr=>sr.GalmeRenContractValueId== galmeRenContractValue)));
            await _galmeRenContractValueDetailRepository.DeleteAsync(galmeRenContractValueDetails);
        }
        /// <summary>
        /// Gets a contract value detail
        /// </summary>
        /// <param name="galmeRenContractValueDetailId">Contract value detail identifier</param>
        /// <returns>Contract value detail</returns>
        public virtual async Task<galmeren_contract_value_detail> GetGalmeRenContractValueDetailByIdAsync(int galmeRenContractValueDetailId)
        {
            // The cache lambda returns default, so this lookup gets no cache key and reads the
            // repository directly.
            return await _galmeRenContractValueDetailRepository.GetByIdAsync(galmeRenContractValueDetailId, cache => default);
        }

        /// <summary>
        /// Gets all contract value details
        /// </summary>
        /// <returns>galmeren_contract_value_detail"s</returns>
        public virtual async Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsAsync()
        {
            // Cached as one list under a single key. Changes made through Insert, Update or Delete
            // here don't clear that key, so the list may stay stale until the cache entry is
            // removed.
            var galmeRenContractValueDetails = _galmeRenContractValueDetailRepository.Table.OrderByDescending(sp=>sp.GalmeRenContractValueId);

            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenContractValueDetailAllCacheKey),
                async () => await galmeRenContractValueDetails.ToListAsync());
        }


        /// <summary>
        /// Gets all contract value details of a contract value
        /// </summary>
        /// <returns>galmeren_contract_value_detail"s</returns>
        public virtual async Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(int galmeRenContractValueId)
        {
            // After the Where clause every row has the same GalmeRenContractValueId, so this
            // ordering doesn't fix the order of the rows.
            var galmeRenContractValueDetails = _galmeRenContractValueDetailRepository.Table.Where(sp=>sp.GalmeRenContractValueId==galmeRenContractValueId).OrderByDescending(sp => sp.GalmeRenContractValueId);
            // The key includes the value id, so each contract value is cached separately. For
            // example, ids 5 and 7 give two separate entries.
            var key=_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.GalmeRenContractValueDetailByGalmeRenContractValueCacheKey,galmeRenContractValueId);
            return await _staticCacheManager.GetAsync(key,
                async () => await galmeRenContractValueDetails.ToListAsync());
        }

        /// <summary>
        /// Inserts a contract value detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Contract value detail</param>
        public virtual async Task InsertGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.InsertAsync(galmeRenContractValueDetail);
        }

        /// <summary>
        /// Updates the contract value detail
        /// </summary>
        /// <param name="galmeRenContractValueDetail">Contract value detail</param>
        public virtual async Task UpdateGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail)
        {
            await _galmeRenContractValueDetailRepository.UpdateAsync(galmeRenContractValueDetail);
        }
        #endregion
    }
}
