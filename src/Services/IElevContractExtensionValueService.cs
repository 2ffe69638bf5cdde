/*
 * Declares asynchronous operations for elev_contractextension_value records and their
 * elev_contractextension_value_installments children, including one paged search. Every member
 * returns a Task.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevContractExtensionValueService
    {
        /// <summary>
        /// The parameter names use elevMaintenanceContractValue wording while the types are
        /// contract extension entities. Any caller that passes named arguments must use these names
        /// exactly as written.
        /// </summary>
        Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue);

        Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments);

        /// <summary>
        /// Optional searchText, plus a pageSize default of int.MaxValue, so a bare call returns
        /// page 0 as a single large IPagedList.
        /// </summary>
        Task<IPagedList<elev_contractextension_value>> GetAllElevContractExtensionValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevMaintenanceContractValueId);

        Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevMaintenanceContractValueInstallmentsId);

        Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue);

        Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments);

        Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue);

        Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments);
    }
}
