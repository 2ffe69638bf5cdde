/*
 * Reads and writes elev_bank rows through a single injected nopCommerce repository. Each method
 * hands straight off to one repository call, with no validation and no state beyond that
 * repository. The list method builds optional filters into a query, and the repository then pages
 * the result.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevBankService : IElevBankService
    {
        #region Fields

        private readonly IRepository<Domain.elev_bank> _elevBankRepository;

        #endregion

        #region Ctor

        public ElevBankService(IRepository<Domain.elev_bank> elevBankRepository)
        {
            _elevBankRepository = elevBankRepository;
        }

        #endregion

        #region Methods
        public virtual async Task DeleteElevBankAsync(Domain.elev_bank elevBank)
        {
            await _elevBankRepository.DeleteAsync(elevBank);
        }

        public virtual async Task<IPagedList<Domain.elev_bank>> GetAllElevBanksAsync(
            int corporateId = 0,
            string searchText = null,
            int pageIndex = 0, 
            int pageSize = int.MaxValue)
        {
            // Each filter narrows the query only when it is set: a corporateId of 0 and a null or
            // empty searchText both mean no filter, so the defaults return every row in one page
            // of int.MaxValue. The two trailing false arguments ask for the rows themselves rather
            // than only a count, and leave out soft-deleted rows.
            return await _elevBankRepository.GetAllPagedAsync(query =>
            {
                if (corporateId != 0)
                {
                    query = query.Where(pr => pr.CorporateId == corporateId);
                }

                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.FullDescription.Contains(searchText));
                }

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<Domain.elev_bank> GetElevBankByIdAsync(int elevBankId)
        {
            return await _elevBankRepository.GetByIdAsync(elevBankId, cache => default);
        }

        public virtual async Task InsertElevBankAsync(Domain.elev_bank elevBank)
        {
            await _elevBankRepository.InsertAsync(elevBank);
        }

        public virtual async Task UpdateElevBankAsync(Domain.elev_bank elevBank)
        {
            await _elevBankRepository.UpdateAsync(elevBank);
        }

        #endregion
    }
}
