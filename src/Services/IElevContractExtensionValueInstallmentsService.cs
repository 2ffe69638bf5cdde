/*
 * Declares asynchronous operations for elev_contractextension_value_installments rows on their
 * own. Alongside single-row create, read, update and delete, it has plural members that work from
 * an int key, and their names carry a doubled "ss" as written.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevContractExtensionValueInstallmentsService
    {
        Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);

        /// <summary>
        /// Unlike the single-row delete above, this overload takes an int instead of an entity, so
        /// the caller needs only the key.
        /// </summary>
        Task DeleteElevContractExtensionValueInstallmentssAsync(int elevContractExtensionValue);

        Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId);

        /// <summary>
        /// Takes no filter or paging arguments and returns an IList, so the whole result comes back
        /// as one in-memory list.
        /// </summary>
        Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssAsync();

        /// <summary>
        /// Returns an IList, not a paged list, of the installments matching the given
        /// elevContractExtensionValueId.
        /// </summary>
        Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(int elevContractExtensionValueId);

        Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);

        Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments);
    }
}
