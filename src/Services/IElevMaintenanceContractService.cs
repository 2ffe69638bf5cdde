/*
 * Declares the asynchronous service for elev_maintenance_contract records and three related entity
 * types: contract conditions, contract values and value details. Besides create, read, update and
 * delete for each type, it generates a contract number as a string and looks contracts up by
 * number or by value id. It also offers a paged search and a per-customer lookup that returns a
 * single contract.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevMaintenanceContractService
    {
        /// <summary>
        /// Returns an IList of condition rows for one maintenance contract id, with no paging.
        /// </summary>
        Task<IList<elev_maintenance_contract_condition>> GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(int elevMaintenanceContractId);

        Task InsertElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);

        Task UpdateElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);

        Task DeleteElevMaintenanceContractConditionsAsync(elev_maintenance_contract_condition elevMaintenanceContractConditions);

        Task<elev_maintenance_contract_condition> GetElevMaintenanceContractConditionsByIdAsync(int elevMaintenanceContractConditionsId);

        /// <summary>
        /// Takes no input and returns the new number as a string.
        /// </summary>
        Task<string> GenerateMaintenanceContractNumberAsync();

        Task<elev_maintenance_contract> GetMaintenanceContractByContractNumAsync(string contractNum);

        Task DeleteElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);

        Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        /// <summary>
        /// The two date filters default to default, which for a DateTime? is null, the same as the
        /// other nullable filters. With the approval flags null, the ints 0 and pageSize
        /// int.MaxValue, a bare call returns page 0 of every row.
        /// </summary>
        Task<IPagedList<elev_maintenance_contract>> GetAllElevMaintenanceContractsAsync(int customerId = 0, string contractNum = null, int elevTypeId = 0, DateTime? createdOnFromValue = default, DateTime? createdOnToValue = default, string title = null, int pageIndex = 0, int pageSize = int.MaxValue, bool? approvedByCustomer = null, bool? approvedByOwner = null);

        Task<elev_maintenance_contract> GetElevMaintenanceContractByIdAsync(int elevMaintenanceContractId);

        Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId);

        /// <summary>
        /// Starts from a contract value id and returns the owning contract entity, not the value.
        /// </summary>
        Task<elev_maintenance_contract> GetElevMaintenanceContractByMaintenanceContractValueIdAsync(int contractValueId);

        Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);

        Task InsertElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);

        Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        Task UpdateElevMaintenanceContractAsync(elev_maintenance_contract elevMaintenanceContract);

        Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        /// <summary>
        /// Takes a customer id and returns one contract, not a list.
        /// </summary>
        Task<elev_maintenance_contract> GetLatestMaintenanceContractReadyForSignByCustomerIdAsync(int customerId);
    }
}
