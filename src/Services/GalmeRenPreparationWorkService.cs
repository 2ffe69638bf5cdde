/*
 * Manages galmeren_preparationwork rows and, through a second repository, their
 * galmeren_preparationwork_detail rows, so headers and details can be inserted, updated, deleted
 * and fetched by id from one service. The two repositories are used independently. No method
 * touches both, and nothing here links a detail to its work or carries changes from one to the
 * other.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenPreparationWorkService : IGalmeRenPreparationWorkService
    {
        private readonly IRepository<galmeren_preparationwork> _galmeRenPreparationWorkRepository;
        private readonly IRepository<galmeren_preparationwork_detail> _galmeRenPreparationWorkDetailRepository;

        public GalmeRenPreparationWorkService(IRepository<galmeren_preparationwork> galmeRenPreparationWorkRepository, IRepository<galmeren_preparationwork_detail> galmeRenPreparationWorkDetailRepository)
        {
            _galmeRenPreparationWorkRepository = galmeRenPreparationWorkRepository;
            _galmeRenPreparationWorkDetailRepository = galmeRenPreparationWorkDetailRepository;
        }

        /// <summary>
        /// Removes only the work row. Its detail rows stay unless deleted separately, for example
        /// with DeleteGalmeRenPreparationWorkDetailsAsync in the detail service, which selects them
        /// by work id.
        /// </summary>
        public virtual async Task DeleteGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork)
        {
            await _galmeRenPreparationWorkRepository.DeleteAsync(galmeRenPreparationWork);
        }

        public virtual async Task DeleteGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.DeleteAsync(galmeRenPreparationWorkDetail);
        }

        /// <summary>
        /// Searches Name and Body only; the introduction and opening searches also check
        /// Description. A null or empty searchText returns all rows in no set order, in one page by
        /// default.
        /// </summary>
        public virtual async Task<IPagedList<galmeren_preparationwork>> GetAllGalmeRenPreparationWorksAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _galmeRenPreparationWorkRepository.GetAllPagedAsync(query =>
            {
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText)
                        || pr.Body.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<galmeren_preparationwork> GetGalmeRenPreparationWorkByIdAsync(int galmeRenPreparationWorkId)
        {
            // Both id lookups pass a key function that returns null, so neither uses the entity
            // cache.
            return await _galmeRenPreparationWorkRepository.GetByIdAsync(galmeRenPreparationWorkId, cache => default);
        }

        public virtual async Task<galmeren_preparationwork_detail> GetGalmeRenPreparationWorkDetailByIdAsync(int galmeRenPreparationWorkDetailId)
        {
            return await _galmeRenPreparationWorkDetailRepository.GetByIdAsync(galmeRenPreparationWorkDetailId, cache => default);
        }

        public virtual async Task InsertGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork)
        {
            await _galmeRenPreparationWorkRepository.InsertAsync(galmeRenPreparationWork);
        }

        /// <summary>
        /// The row's GalmeRenPreparationWorkId is stored as given, and that value is what the
        /// detail service uses to find the details of a work.
        /// </summary>
        public virtual async Task InsertGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.InsertAsync(galmeRenPreparationWorkDetail);
        }

        public virtual async Task UpdateGalmeRenPreparationWorkAsync(galmeren_preparationwork galmeRenPreparationWork)
        {
            await _galmeRenPreparationWorkRepository.UpdateAsync(galmeRenPreparationWork);
        }

        public virtual async Task UpdateGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail)
        {
            await _galmeRenPreparationWorkDetailRepository.UpdateAsync(galmeRenPreparationWorkDetail);
        }
    }
}
