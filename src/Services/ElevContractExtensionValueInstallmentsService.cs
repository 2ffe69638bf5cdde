/*
 * Manages installment rows of contract extension values through direct repository writes and two
 * cached read paths: a list of every installment and a per-value list keyed by the value id. Reads
 * go through the static cache manager, which runs the database query only when the key has no
 * stored entry, while inserts, updates and deletes go straight to the repository. Deleting by
 * value id first loads the matching rows and then removes them as one batch.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevContractExtensionValueInstallmentsService : IElevContractExtensionValueInstallmentsService
    {
        #region Fields

        /// <summary>
        /// Only the two list methods use this; single-row lookups and writes do not call it
        /// directly.
        /// </summary>
        private readonly IStaticCacheManager _staticCacheManager;
        private readonly IRepository<elev_contractextension_value_installments> _elevContractExtensionValueInstallmentsRepository;

        #endregion Fields

        #region Ctor

        public ElevContractExtensionValueInstallmentsService(
            IStaticCacheManager staticCacheManager,
            IRepository<elev_contractextension_value_installments> elevContractExtensionValueInstallmentsRepository)
        {
            _staticCacheManager = staticCacheManager;
            _elevContractExtensionValueInstallmentsRepository = elevContractExtensionValueInstallmentsRepository;
        }

        #endregion Ctor

        #region Utils

        #endregion Utils

        #region Methods

        public virtual async Task DeleteElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(elevContractExtensionValueInstallments);
        }

        public virtual async Task DeleteElevContractExtensionValueInstallmentssAsync(int elevContractExtensionValue)
        {
            // Loads every installment whose ElevContractExtensionValueId equals the given id. For
            // example, a value with three installments yields a list of three, which the next line
            // removes in one repository call.
            var elevElevatorElevators = await _elevContractExtensionValueInstallmentsRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.ElevContractExtensionValueId == elevContractExtensionValue);
            });
            await _elevContractExtensionValueInstallmentsRepository.DeleteAsync(elevElevatorElevators);
        }

        public virtual async Task<elev_contractextension_value_installments> GetElevContractExtensionValueInstallmentsByIdAsync(int elevContractExtensionValueInstallmentsId)
        {
            return await _elevContractExtensionValueInstallmentsRepository.GetByIdAsync(elevContractExtensionValueInstallmentsId, cache => default);
        }

        public virtual async Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssAsync()
        {
            // The query is only built here. It runs against the database inside the cache factory,
            // and only when the all-installments key has no cached list.
            var query = _elevContractExtensionValueInstallmentsRepository.Table.OrderByDescending(sp => sp.ElevContractExtensionValueId);

            return await _staticCacheManager.GetAsync(_staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevContractExtensionValueInstallmentsAllCacheKey),
                async () => await query.ToListAsync());
        }

        public virtual async Task<IList<elev_contractextension_value_installments>> GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(int elevContractExtensionValueId)
        {
            // The value id is folded into the key, so value 5 and value 6 get separate cached
            // lists, and a miss for one does not load the other.
            var cacheKey = _staticCacheManager.PrepareKeyForDefaultCache(IxtetiaCacheKeysDefaults.ElevContractExtensionValueInstallmentsByElevContractExtensionValueCacheKey, elevContractExtensionValueId);
            // Every row matched here has the same ElevContractExtensionValueId, so the descending
            // sort on that column does not decide their order.
            return await _staticCacheManager.GetAsync(cacheKey, async () => await _elevContractExtensionValueInstallmentsRepository.Table
            .Where(sp => sp.ElevContractExtensionValueId == elevContractExtensionValueId)
            .OrderByDescending(sp => sp.ElevContractExtensionValueId).ToListAsync());
        }

        public virtual async Task InsertElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.InsertAsync(elevContractExtensionValueInstallments);
        }

        public virtual async Task UpdateElevContractExtensionValueInstallmentsAsync(elev_contractextension_value_installments elevContractExtensionValueInstallments)
        {
            await _elevContractExtensionValueInstallmentsRepository.UpdateAsync(elevContractExtensionValueInstallments);
        }

        #endregion Methods
    }
}
