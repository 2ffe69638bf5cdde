/*
 * Offers single-call create, read, update and delete operations for contract extension values and
 * their installments, plus a paged listing of values that can be narrowed by name. Each method
 * forwards to exactly one of the two injected repositories and adds no checks of its own. Null
 * handling and failures are therefore whatever the repository does.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevContractExtensionValueService : IElevContractExtensionValueService
    {
        #region Fields

        private readonly IRepository<elev_contractextension_value> _elevMaintenanceContractValueRepository;
        private readonly IRepository<elev_contractextension_value_installments> _elevMaintenanceContractValueInstallmentsRepository;

        #endregion Fields

        #region Ctor

        /// <summary>
        /// Both repositories are injected once and kept for the object's lifetime; nothing else is
        /// stored.
        /// </summary>
        public ElevContractExtensionValueService(IRepository<elev_contractextension_value> elevMaintenanceContractValueRepository,
            IRepository<elev_contractextension_value_installments> elevMaintenanceContractValueInstallmentsRepository)
        {
            _elevMaintenanceContractValueRepository = elevMaintenanceContractValueRepository;
            _elevMaintenanceContractValueInstallmentsRepository = elevMaintenanceContractValueInstallmentsRepository;
        }

        #endregion Ctor

        #region Utils

        #endregion Utils

        #region Methods

        public virtual async Task DeleteElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue)
        {
            // Installments that reference this value are not deleted by this call.
            await _elevMaintenanceContractValueRepository.DeleteAsync(elevMaintenanceContractValue);
        }

        public virtual async Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments)
        {
            await _elevMaintenanceContractValueInstallmentsRepository.DeleteAsync(elevMaintenanceContractValueInstallments);
        }

        /// <summary>
        /// With no searchText every value is listed. A text such as "basic" keeps only values whose
        /// Name contains it, and the default pageSize of int.MaxValue returns all matches in page
        /// 0.
        /// </summary>
        public virtual async Task<IPagedList<elev_contractextension_value>> GetAllElevContractExtensionValuesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevMaintenanceContractValueRepository.GetAllPagedAsync(query =>
            {
                //filter by name
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText));
                }

                // Returning the query unchanged when no text is given makes paging run over every
                // value.
                return query;
            }, pageIndex, pageSize);
        }

        public virtual async Task<elev_contractextension_value> GetElevContractExtensionValueByIdAsync(int elevMaintenanceContractValueId)
        {
            // The key factory returns default, so no cache key is supplied here and the choice is
            // left to the repository for a by-id lookup.
            return await _elevMaintenanceContractValueRepository.GetByIdAsync(elevMaintenanceContractValueId, cache => default);
        }

        public virtual async Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevMaintenanceContractValueInstallmentsId)
        {
            return await _elevMaintenanceContractValueInstallmentsRepository.GetByIdAsync(elevMaintenanceContractValueInstallmentsId, cache => default);
        }

        public virtual async Task InsertElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue)
        {
            // Inserts only the value row; its installments are added one at a time through the
            // installment insert method.
            await _elevMaintenanceContractValueRepository.InsertAsync(elevMaintenanceContractValue);
        }

        public virtual async Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments)
        {
            await _elevMaintenanceContractValueInstallmentsRepository.InsertAsync(elevMaintenanceContractValueInstallments);
        }

        public virtual async Task UpdateElevContractExtensionValueAsync(elev_contractextension_value elevMaintenanceContractValue)
        {
            await _elevMaintenanceContractValueRepository.UpdateAsync(elevMaintenanceContractValue);
        }

        public virtual async Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevMaintenanceContractValueInstallments)
        {
            await _elevMaintenanceContractValueInstallmentsRepository.UpdateAsync(elevMaintenanceContractValueInstallments);
        }

        #endregion Methods
    }
}
