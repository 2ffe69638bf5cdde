/*
 * Wraps four repositories for elevator maintenance contracts, their conditions, their values and
 * the values' details, and adds contract lookups, filtered paged search and next-contract-number
 * generation driven by plugin settings. Most insert, update, delete and get-by-id methods hand the
 * entity or id straight to the matching repository and add no checks of their own. The query
 * methods build LINQ filters that the repositories run. The only shared state is the injected
 * repositories and settings, so the methods need no particular call order.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevMaintenanceContractService : IElevMaintenanceContractService
    {
        /// <summary>
        /// Repository for the contracts themselves; the numbering, lookup, search and
        /// ready-for-sign methods all query it.
        /// </summary>
        private readonly IRepository<elev_maintenance_contract> _elevMaintenanceContractRepository;

        private readonly IRepository<elev_maintenance_contract_value> _elevMaintenanceContractValueRepository;

        private readonly IRepository<elev_maintenance_contract_value_detail> _elevMaintenanceContractValueDetailRepository;

        private readonly IRepository<elev_maintenance_contract_condition> _elevMaintenanceContractConditionsRepository;

        /// <summary>
        /// Supplies the automatic-numbering switch and the start number that
        /// GenerateMaintenanceContractNumberAsync reads.
        /// </summary>
        private readonly IxtetiaSettings _ixtetiaSettings;

        public ElevMaintenanceContractService(IxtetiaSettings ixtetiaSettings, IRepository<elev_maintenance_contract_condition> elevMaintenanceContractConditionsRepository, IRepository<elev_maintenance_contract> elevMaintenanceContractRepository, IRepository<elev_maintenance_contract_value> elevMaintenanceContractValueRepository, IRepository<elev_maintenance_contract_value_detail> elevMaintenanceContractValueDetailRepository)
        {
            _elevMaintenanceContractConditionsRepository = elevMaintenanceContractConditionsRepository;
            _ixtetiaSettings = ixtetiaSettings;
            _elevMaintenanceContractRepository = elevMaintenanceContractRepository;
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
            _elevMaintenanceContractValueDetailRepository = elevMaintenanceContractValueDetailRepository;
        }

        public virtual async Task<IList<elev_maintenance_contract_condition>> GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(int elevMaintenanceContractId)
        {
            // Returns only the conditions of the given contract, ordered by ascending
            // DisplayOrder, so callers can show them in their configured sequence.
            var elevMaintenanceContractConditions = await _elevMaintenanceContractConditionsRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevMaintenanceContractId == elevMaintenanceContractId).OrderBy(sr => sr.DisplayOrder);
            });
            return elevMaintenanceContractConditions;
        }

        public virtual async Task InsertElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionsRepository.InsertAsync(elevMaintenanceContractConditions);
        }

        public virtual async Task UpdateElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionsRepository.UpdateAsync(elevMaintenanceContractConditions);
        }

        public virtual async Task DeleteElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions)
        {
            await _elevMaintenanceContractConditionsRepository.DeleteAsync(elevMaintenanceContractConditions);
        }

        public virtual async Task<elev_maintenance_contract_condition> GetElevMaintenanceContractConditionsByIdAsync(int elevMaintenanceContractConditionsId)
        {
            return await _elevMaintenanceContractConditionsRepository.GetByIdAsync(elevMaintenanceContractConditionsId, cache => default);
        }

        /// <summary>
        /// Derives the next number from the most recently created contract, not from the highest
        /// number stored, so a newer contract with a smaller number resets the sequence.
        /// </summary>
        public virtual async Task<string> GenerateMaintenanceContractNumberAsync()
        {
            // With automatic numbering switched off, the caller gets an empty string and must
            // supply the number itself.
            if (!_ixtetiaSettings.MaintenanceContractAutomaticNumbering)
            {
                return "";
            }
            var contractNum = "";

            // Loads every contract, newest first by CreatedOnUtc, so the first item is the latest
            // created.
            var lastMaintenanceContract = await _elevMaintenanceContractRepository.GetAllAsync(query =>
            {
                return query.OrderByDescending(sr => sr.CreatedOnUtc);
            });

            // An empty table means no contract exists yet, so the configured start number is used
            // unchanged.
            if (lastMaintenanceContract != null && lastMaintenanceContract.Count() == 0)
            {
                contractNum = _ixtetiaSettings.MaintenanceContractStartNumber;
            }
            else if (lastMaintenanceContract != null && lastMaintenanceContract.Count() > 0 && int.TryParse(lastMaintenanceContract.FirstOrDefault()?.MaintenanceContractNum.Split('_')[0], out var num))
            {
                contractNum = (num + 1).ToString();
            }

            // Stays empty when the latest number's prefix does not parse as an int, for example
            // "A-17_2".
            return contractNum;
        }

        /// <summary>
        /// Matches the number exactly, unlike the substring match in
        /// GetAllElevMaintenanceContractsAsync, and returns null when no contract has it or the
        /// first row when several do.
        /// </summary>
        public virtual async Task<elev_maintenance_contract> GetMaintenanceContractByContractNumAsync(string contractNum)
        {
            var elevMaintenanceContract = (await _elevMaintenanceContractRepository.GetAllAsync(query =>
            {
                return from sr in query
                       where sr.MaintenanceContractNum == contractNum
                       select sr;
            })).FirstOrDefault();
            return elevMaintenanceContract;
        }

        public virtual async Task DeleteElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            await _elevMaintenanceContractRepository.DeleteAsync(elevMaintenanceContract);
        }

        public virtual async Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.DeleteAsync(elevMaintenanceContractValue);
        }

        public virtual async Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.DeleteAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Zero ids, null or empty strings and null dates or flags leave their filter out. The
        /// default page size of int.MaxValue returns all matches in one page.
        /// </summary>
        public virtual async Task<IPagedList<elev_maintenance_contract>> GetAllElevMaintenanceContractsAsync(int customerId = 0,
            string contractNum = null,
            int elevatorTypeId = 0,
            DateTime? startRangeUtc = default,
            DateTime? endRangeUtc = default,
            string searchText = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue,
            bool? overrideApprovedByCustomer = null,
            bool? overrideApprovedByOwner = null)
        {
            var elevMaintenanceContracts = await _elevMaintenanceContractRepository.GetAllPagedAsync(query =>
            {
                // A null flag skips approval filtering entirely, while true or false keeps only
                // contracts with that exact approval state.
                if (overrideApprovedByCustomer != null)
                    query = query.Where(pr => pr.ApprovedByCustomer == overrideApprovedByCustomer);
                if (overrideApprovedByOwner != null)
                    query = query.Where(pr => pr.ApprovedByOwner == overrideApprovedByOwner);
                if (customerId != 0)
                    query = query.Where(pr => pr.CustomerId == customerId);
                if (elevatorTypeId != 0)
                    query = query.Where(pr => pr.ElevTypeId == elevatorTypeId);
                if (!string.IsNullOrEmpty(contractNum))
                    query = query.Where(pr => pr.MaintenanceContractNum.Contains(contractNum));
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Title.Contains(searchText));
                // Together with the end filter, this keeps only contracts whose whole period lies
                // inside the range: the start date must be on or after startRangeUtc and the end
                // date on or before endRangeUtc.
                if (startRangeUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceContractStartDateUtc >= startRangeUtc);
                if (endRangeUtc.HasValue)
                    query = query.Where(pr => pr.MaintenanceContractEndDateUtc <= endRangeUtc);
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Title.Contains(searchText));
                // Newest contracts come first, and paging is applied to this order.
                query = query.OrderByDescending(pr => pr.CreatedOnUtc);
                return query;
            }, pageIndex, pageSize);
            return elevMaintenanceContracts;
        }

        public virtual async Task<elev_maintenance_contract> GetElevMaintenanceContractByIdAsync(int elevMaintenanceContractId)
        {
            // Looks the contract up by primary key through the repository's by-id method.
            return await _elevMaintenanceContractRepository.GetByIdAsync(elevMaintenanceContractId, cache => default);
        }

        public virtual async Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId)
        {
            return await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueId, cache => default);
        }

        /// <summary>
        /// Several contracts may reference the same value record; the newest by CreatedOnUtc is
        /// returned, or null if none does.
        /// </summary>
        public virtual async Task<elev_maintenance_contract> GetElevMaintenanceContractByMaintenanceContractValueIdAsync(int contractValueId)
        {
            var elevMaintenanceContract = (await _elevMaintenanceContractRepository.GetAllAsync(query =>
            {
                return from sr in query
                       where sr.ElevMaintenanceContractValueId == contractValueId
                       orderby sr.CreatedOnUtc descending
                       select sr;
            })).FirstOrDefault();
            return elevMaintenanceContract;
        }

        public virtual async Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId)
        {
            return await _elevMaintenanceContractValueDetailRepository.GetByIdAsync(elevMaintenanceContractValueDetailId, cache => default);
        }

        public virtual async Task InsertElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            await _elevMaintenanceContractRepository.InsertAsync(elevMaintenanceContract);
        }

        public virtual async Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.InsertAsync(elevMaintenanceContractValue);
        }

        public virtual async Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.InsertAsync(elevMaintenanceContractValueDetail);
        }

        public virtual async Task UpdateElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            await _elevMaintenanceContractRepository.UpdateAsync(elevMaintenanceContract);
        }

        public virtual async Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.UpdateAsync(elevMaintenanceContractValue);
        }

        public virtual async Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail)
        {
            await _elevMaintenanceContractValueDetailRepository.UpdateAsync(elevMaintenanceContractValueDetail);
        }

        /// <summary>
        /// Picks the newest contract that the owner has approved and the customer has not yet
        /// approved, which the method name describes as ready for the customer to sign.
        /// </summary>
        public virtual async Task<elev_maintenance_contract> GetLatestMaintenanceContractReadyForSignByCustomerIdAsync(int customerId)
        {
            // Queries the repository table directly so the filter and ordering are sent to the
            // database as one query.
            var query = _elevMaintenanceContractRepository.Table;

            // With a customerId of zero or less, no filter is applied at all, so the result is the
            // newest contract of any customer regardless of approval state.
            if (customerId > 0)
                query = query.Where(con => con.CustomerId == customerId && con.ApprovedByOwner == true && con.ApprovedByCustomer == false);
            // Returns null when no contract matches.
            return await query.OrderByDescending(con => con.CreatedOnUtc).FirstOrDefaultAsync();
        }
    }
}
