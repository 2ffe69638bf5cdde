/*
 * Provides data access for galmeren_install rows through one injected repository: create, update,
 * delete, fetch by id, a filtered and paged listing, and a list of unfinished rows. Each method
 * forwards to the repository and awaits it, and the repository reference is the only state kept.
 */
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System;
using System.Collections.Generic;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class GalmeRenInstallService : IGalmeRenInstallService
    {
        private readonly IRepository<galmeren_install> _galmeRenInstallRepository;
        public GalmeRenInstallService(IRepository<galmeren_install> galmeRenInstallRepository)
        {
            _galmeRenInstallRepository = galmeRenInstallRepository;
        }

        public virtual async Task DeleteGalmeRenInstallAsync(galmeren_install galmeRenInstall)
        {
            await _galmeRenInstallRepository.DeleteAsync(galmeRenInstall);
        }

        /// <summary>
        /// Builds the query by stacking optional filters, and skips each one when its argument is
        /// null or, for searchText, empty. With all defaults every row comes back in one page,
        /// because pageSize is int.MaxValue. Both date bounds are inclusive on InstallStartDateUtc,
        /// so a row started exactly at createdToUtc is still returned.
        /// </summary>
        public virtual async Task<IPagedList<galmeren_install>> GetAllGalmeRenInstallAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null, bool? installFinished = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _galmeRenInstallRepository.GetAllPagedAsync(query =>
            {
                if (installFinished.HasValue) query = query.Where(pr => pr.InstallFinished == installFinished.Value);
                if (createdFromUtc.HasValue)
                    query = query.Where(pr => createdFromUtc.Value <= pr.InstallStartDateUtc);

                if (createdToUtc.HasValue)
                    query = query.Where(pr => createdToUtc.Value >= pr.InstallStartDateUtc);

                if (!string.IsNullOrEmpty(searchText))
                {
                    query = query.Where(pr => pr.Name.Contains(searchText) ||
                    pr.Description.Contains(searchText));

                }
                // Newest start comes first, and Id breaks ties so rows sharing a start time keep
                // one order across pages.
                query = query.OrderByDescending(pr => pr.InstallStartDateUtc).ThenBy(pr => pr.Id);
                return query;
            }, pageIndex, pageSize, false, false);
        }

        public virtual async Task<galmeren_install> GetGalmeRenInstallByIdAsync(int galmeRenInstallId)
        {
            // The cache-key function returns null, so the lookup goes to the database instead of
            // the entity cache.
            return await _galmeRenInstallRepository.GetByIdAsync(galmeRenInstallId, cache => default);
        }

        public virtual async Task<IList<galmeren_install>> GetGalmeRenInstallsNotFinishedAsync()
        {
            return await _galmeRenInstallRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.InstallFinished == false).OrderByDescending(sr =>sr.InstallStartDateUtc);
            }, null, false);
        }

        public virtual async Task InsertGalmeRenInstallAsync(galmeren_install galmeRenInstall)
        {
            await _galmeRenInstallRepository.InsertAsync(galmeRenInstall);
        }

        public virtual async Task UpdateGalmeRenInstallAsync(galmeren_install galmeRenInstall)
        {
            await _galmeRenInstallRepository.UpdateAsync(galmeRenInstall);
        }
    }
}
