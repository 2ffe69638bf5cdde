/*
 * Declares asynchronous create, read, update and delete operations for elev_contract_extension
 * records. It also covers the elev_contractextension_value and
 * elev_contractextension_value_installments entities, so a caller holding only this service can
 * work with all three levels. Those value and installment members have the same names, types and
 * parameter counts as members of the narrower value and installment interfaces.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevContractExtensionService
    {
        Task DeleteElevContractExtensionAsync(elev_contract_extension elevContractExtension);

        Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);

        Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);

        /// <summary>
        /// searchText defaults to null and pageSize to int.MaxValue, so a call with no arguments
        /// returns page 0 of the IPagedList holding as many rows as an int allows.
        /// </summary>
        Task<IPagedList<elev_contract_extension>> GetAllElevContractExtensionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_contract_extension> GetElevContractExtensionByIdAsync(int elevContractExtensionId);

        Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueId);

        /// <summary>
        /// Returns one installment entity for an int id; the same signature also appears on
        /// IElevContractExtensionValueInstallmentsService.
        /// </summary>
        Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId);

        Task InsertElevContractExtensionAsync(elev_contract_extension elevContractExtension);

        Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);

        Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);

        Task UpdateElevContractExtensionAsync(elev_contract_extension elevContractExtension);

        Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue);

        Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    }
}
