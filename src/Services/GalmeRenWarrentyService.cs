/*
 * Stores and queries galmeren_warrenty rows, each carrying separate finished flags for the machine
 * and for other parts. Insert, update, delete and get-by-id pass straight to one injected
 * repository. The paged search combines optional flag, date and text filters before sorting by
 * start date. A second read lists every warranty with either part still open.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Configuration;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenWarrentyService : IGalmeRenWarrentyService
    {
        #region Fields

        private readonly IRepository<Domain.galmeren_warrenty> _galmeRenWarrentyRepository;

        #endregion

        #region Ctor

        public GalmeRenWarrentyService(IRepository<Domain.galmeren_warrenty> galmeRenWarrentyRepository)
        {
            _galmeRenWarrentyRepository = galmeRenWarrentyRepository;
        }

        #endregion

        #region Methods
        public virtual async Task DeleteGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty)
        {
            await _galmeRenWarrentyRepository.DeleteAsync(galmeRenWarrenty);
        }

        public virtual async Task<IPagedList<Domain.galmeren_warrenty>> GetAllGalmeRenWarrentysAsync(
            DateTime? createdFromUtc = null,
            DateTime? createdToUtc = null,
            string searchText = null,
            bool? warrentyMachineFinished = null,
            bool? warrentyOtherPartsFinished = null,
            int pageIndex = 0,
            int pageSize = int.MaxValue)
        {
            return await _galmeRenWarrentyRepository.GetAllPagedAsync(query =>
            {
                // Each flag filter applies only when its nullable argument has a value, so passing
                // true for one flag and null for the other constrains just the first flag.
                if(warrentyMachineFinished.HasValue)
                {
                    query = query.Where(pr => pr.WarrentyOnMachineFinished == warrentyMachineFinished.Value);
                }

                if (warrentyOtherPartsFinished.HasValue)
                {
                    query = query.Where(pr => pr.WarrentyOnOtherPartsFinished == warrentyOtherPartsFinished.Value);
                }

                // The two bounds test different columns: createdFromUtc is compared with
                // WarrentyStartDateUtc and createdToUtc with WarrentyMachineEndDateUtc, both
                // inclusive. A row therefore passes when it starts on or after the lower bound and
                // its machine warranty ends on or before the upper one.
                if (createdFromUtc.HasValue)
                {
                    query = query.Where(pr => createdFromUtc.Value <= pr.WarrentyStartDateUtc);
                }

                if (createdToUtc.HasValue)
                {
                    query = query.Where(pr => createdToUtc.Value >= pr.WarrentyMachineEndDateUtc);
                }

                if (!string.IsNullOrEmpty(searchText))
                {
                    // The text matches Name, Description or Body; a null or empty searchText skips
                    // this step.
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                                            pr.Description.Contains(searchText) ||
                                            pr.Body.Contains(searchText));
                }

                query = query.OrderByDescending(pr => pr.WarrentyStartDateUtc);

                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<Domain.galmeren_warrenty> GetGalmeRenWarrentyByIdAsync(int galmeRenWarrentyId)
        {
            return await _galmeRenWarrentyRepository.GetByIdAsync(galmeRenWarrentyId, cache => default);
        }

        public virtual async Task<IList<galmeren_warrenty>> GetGalmeRenWarrentysNotFinishedAsync()
        {
            // A row counts as unfinished when either flag is false: a row with the machine
            // finished but other parts not finished is still returned, and only rows with both
            // flags true are left out.
            return await _galmeRenWarrentyRepository.GetAllAsync(query => query.Where(sr => sr.WarrentyOnMachineFinished == false || sr.WarrentyOnOtherPartsFinished == false)
                                                                   .OrderByDescending(sr => sr.WarrentyStartDateUtc), null, false);
        }

        public virtual async Task InsertGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty)
        {
            await _galmeRenWarrentyRepository.InsertAsync(galmeRenWarrenty);
        }

        public virtual async Task UpdateGalmeRenWarrentyAsync(Domain.galmeren_warrenty galmeRenWarrenty)
        {
            await _galmeRenWarrentyRepository.UpdateAsync(galmeRenWarrenty);
        }

        #endregion
    }
}
