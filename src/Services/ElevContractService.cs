/*
 * Stores and looks up lift contracts (elev_contract) through injected repositories, and reads
 * default template records from six galmeren_* tables. GenerateContractNumberAsync works out the
 * next contract number from settings and the most recently created contract. The other lookups
 * build a query, let the repository run it, and return the first match or the full list.
 * GetLatestContractReadyForSignByCustomerIdAsync also checks the linked quote through a join. The
 * service keeps no state of its own beyond the injected repositories and settings, so its methods
 * can be called in any order.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Contract service
    /// </summary>
    public class ElevContractService : IElevContractService
    {
        #region Fields

        private readonly IRepository<elev_contract> _elevContractRepository;
        private readonly IRepository<elev_quote> _elevQuoteRepository;
        private readonly IxtetiaSettings _ixtetiaSettings;
        /// <summary>
        /// Each galmeren_* repository holds contract-section template records; the matching
        /// GetDefault method returns a record whose DefaultRecord flag is set.
        /// </summary>
        private readonly IRepository<galmeren_opening> _galmeren_opening;
        private readonly IRepository<galmeren_introduction> _galmeren_introduction;
        private readonly IRepository<galmeren_purposeofcontract> _galmeren_purposeofcontract;
        private readonly IRepository<galmeren_contract_value> _galmeren_contract_value;
        private readonly IRepository<galmeren_generalcondition> _galmeren_generalcondition;
        private readonly IRepository<galmeren_contract_copy> _galmeren_contract_copy;

        #endregion Fields

        #region Ctor

        public ElevContractService(IxtetiaSettings ixtetiaSettings,
            IRepository<elev_quote> elevQuoteRepository,
            IRepository<elev_contract> elevContractRepository,
            IRepository<galmeren_opening> galmeren_opening,
            IRepository<galmeren_introduction> galmeren_introduction,
            IRepository<galmeren_purposeofcontract> galmeren_purposeofcontract,
            IRepository<galmeren_contract_value> galmeren_contract_value,
            IRepository<galmeren_generalcondition> galmeren_generalcondition,
            IRepository<galmeren_contract_copy> galmeren_contract_copy)
        {
            _galmeren_opening = galmeren_opening;
            _galmeren_introduction = galmeren_introduction;
            _galmeren_purposeofcontract = galmeren_purposeofcontract;
            _galmeren_contract_value = galmeren_contract_value;
            _galmeren_generalcondition = galmeren_generalcondition;
            _galmeren_contract_copy = galmeren_contract_copy;
            _ixtetiaSettings = ixtetiaSettings;
            _elevQuoteRepository = elevQuoteRepository;
            _elevContractRepository = elevContractRepository;
        }

        #endregion Ctor

        #region Methods

        /// <summary>
        /// Used to fetch and return a new contract number to be issued for a contract.
        /// </summary>
        /// <returns></returns>
        public virtual async Task<string> GenerateContractNumberAsync()
        {
            //contract number generation is not configured
            if (!_ixtetiaSettings.InstallContractAutomaticNumbering)
            {
                // When automatic numbering is off, callers get an empty string rather than null.
                return "";
            }
            var returnNum = "";
            // Every non-deleted contract is loaded newest first and is not cached. The next number
            // comes from the contract created most recently, not from the highest number stored.
            var lastContract = await _elevContractRepository.GetAllAsync(query =>
            {
                query = query.OrderByDescending(sr => sr.CreatedOnUtc);
                return query;
            }, null, false);
            // With no contracts yet, the configured start number is used as it is. Example: if the
            // newest contract's ContractNum is "1041", the result is "1042". If that value is not
            // a plain integer, such as "C-17", neither branch sets returnNum and an empty string
            // is returned.
            if (lastContract != null && lastContract.Count() == 0)
                returnNum = _ixtetiaSettings.InstallContractStartNumber;
            else if (lastContract != null && lastContract.Count() > 0 &&
                int.TryParse(lastContract.FirstOrDefault()?.ContractNum, out int contrNum))
            {
                returnNum = (contrNum + 1).ToString();
            }
            return returnNum;
        }

        /// <summary>
        /// DeleteElevContractAsync
        /// </summary>
        /// <param name="elevContract">elevContract</param>
        /// <returns></returns>
        public virtual async Task DeleteElevContractAsync(elev_contract elevContract)
        {
            // Removes one contract row through the repository; no related quote or template rows
            // are touched here.
            await _elevContractRepository.DeleteAsync(elevContract);
        }

        /// <summary>
        /// DeleteOldElevContractsBeforeYearsAsync
        /// </summary>
        /// <param name="years">years</param>
        /// <returns></returns>
        public virtual async Task DeleteOldElevContractsBeforeYearsAsync(int years)
        {
            // Selects contracts whose creation time plus the given number of years is already in
            // the past. Example: with years = 5, a contract created six years ago matches and one
            // created four years ago does not. With years = 0, every contract created before now
            // matches.
            var elevContractss = await _elevContractRepository.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.CreatedOnUtc.Value.AddYears(years) < DateTime.UtcNow);
                return query;
            });
            // All matched contracts are passed to a single repository delete call.
            await _elevContractRepository.DeleteAsync(elevContractss);
        }

        /// <summary>
        /// GetAllElevContractsAsync
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="contractNum"></param>
        /// <param name="quoteId"></param>
        /// <param name="createdFromUtc"></param>
        /// <param name="createdToUtc"></param>
        /// <param name="searchText"></param>
        /// <param name="storeId"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <param name="overrideApprovedByCustomer"></param>
        /// <param name="overrideApprovedByOwner"></param>
        /// <returns></returns>
        public virtual async Task<IPagedList<elev_contract>> GetAllElevContractsAsync(int customerId = 0, string contractNum = null, int quoteId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
            string searchText = null, int storeId = 0, int pageIndex = 0, int pageSize = int.MaxValue, bool? overrideApprovedByCustomer = null, bool? overrideApprovedByOwner = null)
        {
            // Each filter is added only when its argument is set, and all added filters must hold
            // together. A zero id, a null flag or a null or empty string leaves that field
            // unfiltered. With the default pageSize of int.MaxValue, every match arrives in one
            // page.
            var result = await _elevContractRepository.GetAllPagedAsync(query =>
            {
                if (overrideApprovedByCustomer.HasValue)
                {
                    query = query.Where(pr => pr.ApprovedByCustomer == overrideApprovedByCustomer.Value);
                }
                if (overrideApprovedByOwner.HasValue)
                {
                    query = query.Where(pr => pr.ApprovedByOwner == overrideApprovedByOwner.Value);
                }
                if (quoteId > 0)
                {
                    query = query.Where(pr => pr.QuoteId == quoteId);
                }
                if (customerId > 0)
                {
                    query = query.Where(pr => pr.CustomerId == customerId);
                }
                if (!string.IsNullOrEmpty(contractNum))
                {
                    // This is a substring match, so searching "10" also finds "1100" and "2310".
                    query = query.Where(pr => pr.ContractNum.Contains(contractNum));
                }
                // Both date bounds are inclusive and can be used separately for open-ended ranges.
                if (createdFromUtc.HasValue)
                    query = query.Where(pr => createdFromUtc.Value <= pr.CreatedOnUtc);
                if (createdToUtc.HasValue)
                    query = query.Where(pr => createdToUtc.Value >= pr.CreatedOnUtc);
                if (!string.IsNullOrEmpty(searchText))
                {
                    // Free text matches either the title or the contract number, again as a
                    // substring.
                    query = query.Where(pr => pr.Title.Contains(searchText) || pr.ContractNum.Contains(searchText));
                }
                if (storeId > 0)
                    query = query.Where(pr => pr.StoreId == storeId);

                // Id breaks ties between contracts with the same creation time, so page boundaries
                // stay stable between requests.
                query = query.OrderByDescending(pr => pr.CreatedOnUtc).ThenBy(pr => pr.Id);
                return query;
            }, pageIndex, pageSize, false, false);

            return result;
        }

        public virtual async Task<elev_contract> GetElevContractByIdAsync(int elevContractId)
        {
            // Ids of zero or below return null without a database call.
            if (elevContractId <= 0)
                return null;
            // The cache-key function returns default, so no cache key is supplied for this lookup.
            return await _elevContractRepository.GetByIdAsync(elevContractId, cache =>
            {
                return default;
            });
        }

        public virtual async Task<elev_contract> GetContractByContractNumAsync(string contractNum)
        {
            var allContracts = await _elevContractRepository.GetAllAsync(query =>
            {
                // Unlike the search method, this is an exact match. If several contracts share the
                // number, no order is applied, so the database decides which one is returned.
                query = query.Where(sr => sr.ContractNum == contractNum);
                return query;
            }, null, false);
            return allContracts.FirstOrDefault();
        }

        public virtual async Task<elev_contract> GetContractByQuoteIdAsync(int quoteId)
        {
            // A quote is expected to map to one contract; if more exist, the returned one is
            // unordered, and null comes back when none exists.
            var allContracts = await _elevContractRepository.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.QuoteId == quoteId);
                return query;
            }, null, false);
            return allContracts.FirstOrDefault();
        }

        public virtual async Task<galmeren_opening> GetDefaultGalmeRenOpeningAsync()
        {
            // This and the five default lookups below all work the same way: they return the first
            // row flagged DefaultRecord, or null if none is flagged. If several are flagged, which
            // one comes first is up to the database.
            var allArtOpenings = await _galmeren_opening.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtOpenings.FirstOrDefault();
        }

        public virtual async Task<galmeren_introduction> GetDefaultGalmeRenIntroDuctionAsync()
        {
            var allArtIntroducations = await _galmeren_introduction.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtIntroducations.FirstOrDefault();
        }

        public virtual async Task<galmeren_purposeofcontract> GetDefaultGalmeRenPurposeOfContractAsync()
        {
            var allArtPurposes = await _galmeren_purposeofcontract.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtPurposes.FirstOrDefault();
        }

        public virtual async Task<galmeren_contract_value> GetDefaultGalmeRenContractValueAsync()
        {
            var allArtContractValues = await _galmeren_contract_value.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtContractValues.FirstOrDefault();
        }

        public virtual async Task<galmeren_generalcondition> GetDefaultGalmeRenGeneralConditionAsync()
        {
            var allArtgeneralConditions = await _galmeren_generalcondition.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtgeneralConditions.FirstOrDefault();
        }

        public virtual async Task<galmeren_contract_copy> GetDefaultGalmeRenContractCopyAsync()
        {
            var allArtcontractCopies = await _galmeren_contract_copy.GetAllAsync(query =>
            {
                query = query.Where(sr => sr.DefaultRecord == true);
                return query;
            }, null, false);
            return allArtcontractCopies.FirstOrDefault();
        }

        public virtual async Task<IList<elev_contract>> GetElevContractsByCustomerIdAsync(int customerId)
        {
            var allArtcontractCopies = await _elevContractRepository.GetAllAsync(query =>
            {
                // Returns the customer's contracts newest first; a customer with none gets an
                // empty list.
                query = query.Where(sr => sr.CustomerId == customerId).OrderByDescending(sr => sr.CreatedOnUtc);
                return query;
            }, null, false);
            return allArtcontractCopies;
        }

        public virtual async Task<elev_contract> GetLatestContractReadyForSignByCustomerIdAsync(int customerId)
        {
            // A contract qualifies only if it belongs to the customer, the owner has approved it
            // and the customer has not. It must also be joined to a quote of the same customer
            // that both owner and customer have already approved. The newest such contract is
            // returned, or null if none qualifies, from one database query.
            var contractLatest = (from con in _elevContractRepository.Table
                                  join q in _elevQuoteRepository.Table.Where(quote => quote.CustomerId == customerId &&
                                                                      quote.ApprovedByOwner == true &&
                                                                      quote.ApprovedByCustomer == true) on con.QuoteId equals q.Id
                                  where con.CustomerId == customerId && con.ApprovedByOwner == true && con.ApprovedByCustomer == false
                                  orderby con.CreatedOnUtc descending
                                  select con).FirstOrDefaultAsync();
            return await contractLatest;
        }

        public virtual async Task<elev_contract> GetElevContractByContractValueIdAsync(int contractValueId)
        {
            var allArtcontractCopies = await _elevContractRepository.GetAllAsync(query =>
            {
                // Several contracts can point to the same contract-value record; ordering newest
                // first makes FirstOrDefault return the most recent one.
                query = query.Where(sr => sr.GalmeRenContractValueId == contractValueId).OrderByDescending(sr => sr.CreatedOnUtc);
                return query;
            }, null, false);
            return allArtcontractCopies.FirstOrDefault();
        }

        /// <summary>
        /// InsertElevContractAsync
        /// </summary>
        /// <param name="elevContract">elevContract</param>
        /// <returns></returns>
        public virtual async Task InsertElevContractAsync(elev_contract elevContract)
        {
            // Passes the entity straight to the repository; no numbering or defaults are applied
            // here, so callers set ContractNum, for example from GenerateContractNumberAsync,
            // before inserting.
            await _elevContractRepository.InsertAsync(elevContract);
        }

        /// <summary>
        /// UpdateElevContractAsync
        /// </summary>
        /// <param name="elevContract">elevContract</param>
        /// <returns></returns>
        public virtual async Task UpdateElevContractAsync(elev_contract elevContract)
        {
            // Saves the given entity as it is; approval flags and other fields are not checked
            // here.
            await _elevContractRepository.UpdateAsync(elevContract);
        }

        #endregion Methods
    }
}
