/*
 * Declares operations on elev_maintenance_contract_value records and their
 * elev_maintenance_contract_value_detail rows in one contract. It covers CRUD for both kinds, a
 * paged list filtered by title, detail lookups by parent id or by customer id, one ready-to-pay
 * detail per customer, and a query returning InformCustomerMaintenancePaymentDueDateDto items. Its
 * detail fetch, insert, update and entity delete have the same signatures as on
 * IElevMaintenanceContractValueDetailService, so detail rows can be reached through either
 * interface.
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
    public interface IElevMaintenanceContractValueService
    {
        Task DeleteElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task DeleteElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        /// <summary>
        /// Only a title filter and paging; by default it asks for page 0 sized int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_maintenance_contract_value>> GetAllElevMaintenanceContractValuesAsync(string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_maintenance_contract_value> GetElevMaintenanceContractValueByIdAsync(int elevMaintenanceContractValueId);

        Task<elev_maintenance_contract_value_detail> GetElevMaintenanceContractValueDetailByIdAsync(int elevMaintenanceContractValueDetailId);

        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(int elevMaintenanceContractValueId);

        Task InsertElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task InsertElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        Task UpdateElevMaintenanceContractValueAsync(elev_maintenance_contract_value elevMaintenanceContractValue);

        Task UpdateElevMaintenanceContractValueDetailAsync(elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail);

        Task<IList<elev_maintenance_contract_value_detail>> GetElevMaintenanceContractValueDetailsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Returns one detail rather than a list, so this call yields a single row per customer id.
        /// </summary>
        Task<elev_maintenance_contract_value_detail> GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync(int customerId);

        /// <summary>
        /// Takes no arguments, so which customers and dates it reports is decided inside the
        /// implementation. It returns a Task and must be awaited like the other members.
        /// </summary>
        Task<IList<InformCustomerMaintenancePaymentDueDateDto>> InformCustomerMaintenancePaymentDueDate();
    }
}
