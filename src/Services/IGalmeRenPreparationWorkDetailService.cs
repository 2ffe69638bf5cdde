/*
 * Declares asynchronous create, read, update and delete operations for
 * galmeren_preparationwork_detail records, plus two list reads: one returning every detail and one
 * returning those matched to a single galmeren preparation work identifier.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IGalmeRenPreparationWorkDetailService
    {
        Task DeleteGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);

        /// <summary>
        /// Takes a plain integer instead of an entity, unlike the single-record delete above, so a
        /// caller needs only an identifier.
        /// </summary>
        Task DeleteGalmeRenPreparationWorkDetailsAsync(int galmeRenPreparationWork);

        Task<galmeren_preparationwork_detail> GetGalmeRenPreparationWorkDetailByIdAsync(int galmeRenPreparationWorkDetailId);

        Task<IList<galmeren_preparationwork_detail>> GetGalmeRenPreparationWorkDetailsAsync();

        /// <summary>
        /// Returns a plain IList with no paging, unlike the paged searches of the other services.
        /// </summary>
        Task<IList<galmeren_preparationwork_detail>> GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkIdAsync(int galmeRenPreparationWorkId);

        Task InsertGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);

        Task UpdateGalmeRenPreparationWorkDetailAsync(galmeren_preparationwork_detail galmeRenPreparationWorkDetail);
    }
}
