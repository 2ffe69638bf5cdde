/*
 * Declares the asynchronous service for elev_contract records. It covers number generation,
 * lookups by id, contract number, quote, customer and contract value, a paged search, and removal
 * of old rows by age in years. It also has argument-free getters, each returning one galmeren
 * section entity.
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
    public interface IElevContractService
    {
        /// <summary>
        /// Returns the number as a string through a Task and takes no input, so the caller supplies
        /// nothing for it.
        /// </summary>
        Task<string> GenerateContractNumberAsync();

        Task DeleteElevContractAsync(elev_contract elevContract);

        /// <summary>
        /// Takes a whole number of years as an int; the method name limits the removal to contracts
        /// older than that span.
        /// </summary>
        Task DeleteOldElevContractsBeforeYearsAsync(int years);

        /// <summary>
        /// All eleven parameters are optional. The int filters default to 0, the text and date
        /// filters to null, and both approval flags are nullable bools defaulting to null.
        /// ContractNum is capitalised as written, which matters for named arguments.
        /// </summary>
        Task<IPagedList<elev_contract>> GetAllElevContractsAsync(int userId = 0, string ContractNum = null, int quoteId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string keywords = null, int storeId = 0, int pageIndex = 0, int pageSize = int.MaxValue, bool? approvedByCustomer = null, bool? approvedByOwner = null);

        Task<elev_contract> GetElevContractByIdAsync(int elevContractId);

        Task<elev_contract> GetContractByContractNumAsync(string contractNum);

        Task<elev_contract> GetContractByQuoteIdAsync(int quoteId);

        /// <summary>
        /// Each of the six GetDefaultGalmeRen… getters takes no arguments and returns a single
        /// entity of its own galmeren type.
        /// </summary>
        Task<galmeren_opening> GetDefaultGalmeRenOpeningAsync();

        Task<galmeren_introduction> GetDefaultGalmeRenIntroDuctionAsync();

        Task<galmeren_purposeofcontract> GetDefaultGalmeRenPurposeOfContractAsync();

        Task<galmeren_contract_value> GetDefaultGalmeRenContractValueAsync();

        Task<galmeren_generalcondition> GetDefaultGalmeRenGeneralConditionAsync();

        Task<galmeren_contract_copy> GetDefaultGalmeRenContractCopyAsync();

        Task<IList<elev_contract>> GetElevContractsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Returns a single elev_contract, not a list, for the given customer id.
        /// </summary>
        Task<elev_contract> GetLatestContractReadyForSignByCustomerIdAsync(int customerId);

        Task<elev_contract> GetElevContractByContractValueIdAsync(int contractValueId);

        Task InsertElevContractAsync(elev_contract elevContract);

        Task UpdateElevContractAsync(elev_contract elevContract);
    }
}
