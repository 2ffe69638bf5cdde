/*
 * Declares operations on galmeren_contract_value records and their galmeren_contract_value_detail
 * rows, laid out like IElevMaintenanceContractValueService. It covers CRUD for both, detail
 * lookups by parent id and by customer id, and one ready-to-pay detail per customer. It also has a
 * due-date query returning InformCustomerPaymentDueDateDto items.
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
    public interface IGalmeRenContractValueService
    {
        Task DeleteGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue);

        Task DeleteGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);

        /// <summary>
        /// Its text filter parameter is searchText, where the maintenance counterpart takes title.
        /// </summary>
        Task<IPagedList<galmeren_contract_value>> GetAllGalmeRenContractValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_contract_value> GetGalmeRenContractValueByIdAsync(int galmeRenContractValueId);

        Task<galmeren_contract_value_detail> GetGalmeRenContractValueDetailByIdAsync(int galmeRenContractValueDetailId);

        Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(int galmeRenContractValueId);

        Task InsertGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue);

        Task InsertGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);

        Task UpdateGalmeRenContractValueAsync(galmeren_contract_value galmeRenContractValue);

        Task UpdateGalmeRenContractValueDetailAsync(galmeren_contract_value_detail galmeRenContractValueDetail);

        Task<IList<galmeren_contract_value_detail>> GetGalmeRenContractValueDetailsByCustomerIdAsync(int customerId);

        /// <summary>
        /// Parameterless, so the set of customers reported is fixed by the implementation. Its DTO
        /// type differs from the one the maintenance version returns.
        /// </summary>
        Task<IList<InformCustomerPaymentDueDateDto>> InformCustomerPaymentDueDate();

        /// <summary>
        /// Same shape as GetReadyToPaidMaintenanceContractValueDetailByCustomerIdAsync: one detail,
        /// not a list, per customer id.
        /// </summary>
        Task<galmeren_contract_value_detail> GetReadyToPaidContractValueDetailByCustomerIdAsync(int customerId);
    }
}
