/*
 * Provides create, read, update and delete calls for contract extensions, their values and the
 * installments of those values, each passed straight to the injected repository for that entity
 * type. Each method calls exactly one repository, and no method makes calls for related rows.
 * Callers that need values or installments changed together with their extension must make the
 * separate calls themselves. The only method with logic of its own is the paged listing, which can
 * narrow contract extensions by a search text before paging.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Keeps no state besides the three repositories, so an instance carries nothing from one call
    /// to the next.
    /// </summary>
    public class ElevContractExtensionService : IElevContractExtensionService
    {
        #region Fields

        /// <summary>
        /// There is one repository per entity type, and each method below uses only the one that
        /// matches its argument or return type.
        /// </summary>
        private readonly IRepository<elev_contract_extension> _elevContractExtensionRepository;
        private readonly IRepository<elev_contractextension_value> _elevContractExtensionValueRepository;
        private readonly IRepository<elev_contractextension_value_installments> _elevContractExtensionValueInstallmentsRepository;

        #endregion Fields

        #region Ctor

        public ElevContractExtensionService(IRepository<elev_contract_extension> elevContractExtensionRepository,
            IRepository<elev_contractextension_value> elevContractExtensionValueRepository,
            IRepository<elev_contractextension_value_installments> elevContractExtensionValueInstallmentsRepository)
        {
            _elevContractExtensionRepository = elevContractExtensionRepository;
            _elevContractExtensionValueRepository = elevContractExtensionValueRepository;
            _elevContractExtensionValueInstallmentsRepository = elevContractExtensionValueInstallmentsRepository;
        }

        #endregion Ctor

        #region Utils

        #endregion Utils

        #region Methods

        public virtual async Task DeleteElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            // Deletes only the given extension; this call does not touch values or installments
            // tied to it.
            await _elevContractExtensionRepository.DeleteAsync(elevContractExtension);
        }

        public virtual async Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.DeleteAsync(elevContractExtensionValue);
        }

        public virtual async Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(elevContractExtensionValueInstallments);
        }

        /// <summary>
        /// The filter is applied inside the callback, so the repository pages the filtered query.
        /// With the defaults, pageIndex 0 and pageSize int.MaxValue, every matching row comes back
        /// in a single first page.
        /// </summary>
        public virtual async Task<IPagedList<elev_contract_extension>> GetAllElevContractExtensionsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevContractExtensionRepository.GetAllPagedAsync(query =>
            {
                //filter by title or greeting
                if (!string.IsNullOrEmpty(searchText))
                {
                    // A null or empty searchText skips this filter. Otherwise a row matches when
                    // either Title or Greeting contains the text; for example, "ext" matches a
                    // Title of "Annual extension".
                    query = query.Where(pr => pr.Title.Contains(searchText) || pr.Greeting.Contains(searchText));
                }

                // Returning the query unchanged when no text is given makes paging run over the
                // whole table.
                return query;
            }, pageIndex, pageSize);
        }

        public virtual async Task<elev_contract_extension> GetElevContractExtensionByIdAsync(int elevContractExtensionId)
        {
            // The key factory returns default, so no cache key is supplied here and the choice is
            // left to the repository. The value and installment lookups below use the same
            // pattern.
            return await _elevContractExtensionRepository.GetByIdAsync(elevContractExtensionId, cache => default);
        }

        public virtual async Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevContractExtensionValueId)
        {
            return await _elevContractExtensionValueRepository.GetByIdAsync(elevContractExtensionValueId, cache => default);
        }

        public virtual async Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId)
        {
            return await _elevContractExtensionValueInstallmentsRepository.GetByIdAsync(elevContractExtensionValueInstallmentsId, cache => default);
        }

        public virtual async Task InsertElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            // Inserts only the extension row; values and installments for it are inserted through
            // their own methods.
            await _elevContractExtensionRepository.InsertAsync(elevContractExtension);
        }

        public virtual async Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.InsertAsync(elevContractExtensionValue);
        }

        public virtual async Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.InsertAsync(elevContractExtensionValueInstallments);
        }

        public virtual async Task UpdateElevContractExtensionAsync(elev_contract_extension elevContractExtension)
        {
            await _elevContractExtensionRepository.UpdateAsync(elevContractExtension);
        }

        public virtual async Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevContractExtensionValue)
        {
            await _elevContractExtensionValueRepository.UpdateAsync(elevContractExtensionValue);
        }

        public virtual async Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.UpdateAsync(elevContractExtensionValueInstallments);
        }

        #endregion Methods
    }
}
