/*
 * Declares asynchronous storage operations for galmeren_install records, including a paged search
 * and an unpaged read named for installs not yet finished.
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
    public interface IGalmeRenInstallService
    {
        Task DeleteGalmeRenInstallAsync(galmeren_install galmeRenInstall);

        /// <summary>
        /// The UTC date bounds, search text and finished flag all default to null, and pageSize
        /// defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<galmeren_install>> GetAllGalmeRenInstallAsync(DateTime? searchStartDateUtc = null, DateTime? searchEndDateUtc = null, string searchText = null, bool? searchGalmeRenInstallFinished = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<galmeren_install> GetGalmeRenInstallByIdAsync(int galmeRenInstallId);

        Task<IList<galmeren_install>> GetGalmeRenInstallsNotFinishedAsync();

        Task InsertGalmeRenInstallAsync(galmeren_install galmeRenInstall);

        Task UpdateGalmeRenInstallAsync(galmeren_install galmeRenInstall);
    }
}
