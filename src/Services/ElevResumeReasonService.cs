/*
 * Stores and reads resume reasons through one nopCommerce repository, with insert, update, delete
 * and an uncached lookup by id each passed straight through. The listing method narrows its
 * results with an optional free-text search.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevResumeReasonService : IElevResumeReasonService
    {
        #region Fields
        private readonly IRepository<elev_resume_reason> _elevResumeReasonRepository;
        #endregion

        #region Ctor
        public ElevResumeReasonService(IRepository<elev_resume_reason> elevResumeReasonRepository)
        {
            _elevResumeReasonRepository = elevResumeReasonRepository;
        }
        #endregion
        #region Methods
        public virtual async Task DeleteElevResumeReasonAsync(elev_resume_reason elevResumeReason)
        {
            await _elevResumeReasonRepository.DeleteAsync(elevResumeReason);
        }

        /// <summary>
        /// An empty or null searchText returns every reason. Otherwise a reason matches when the
        /// text is a substring of either Name or FullDesription. The default pageSize of
        /// int.MaxValue puts all results on one page.
        /// </summary>
        public virtual async Task<IPagedList<elev_resume_reason>> GetAllElevResumeReasonsAsync(string searchText = default, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevResumeReasonRepository.GetAllPagedAsync(query =>
            {
                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText)
                       || pr.FullDesription.Contains(searchText)
                    );
                }
                return query;

            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<elev_resume_reason> GetElevResumeReasonByIdAsync(int elevResumeReasonId)
        {
            // The null cache key makes the repository bypass its cache on this lookup.
            return await _elevResumeReasonRepository.GetByIdAsync(elevResumeReasonId, cache => null);
        }

        public virtual async Task InsertElevResumeReasonAsync(elev_resume_reason elevResumeReason)
        {
            await _elevResumeReasonRepository.InsertAsync(elevResumeReason);
        }

        public virtual async Task UpdateElevResumeReasonAsync(elev_resume_reason elevResumeReason)
        {
            await _elevResumeReasonRepository.UpdateAsync(elevResumeReason);
        }
        #endregion
    }
}
