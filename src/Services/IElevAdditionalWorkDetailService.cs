/*
 * Declares the create, read, update and delete operations for elev_additionalwork_detail rows,
 * including a lookup and a bulk delete keyed by the owning additional work id.
 */
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevAdditionalWorkDetailService
    {
        Task DeleteElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail);

        /// <summary>
        /// Takes an int named elevAdditionalWork rather than an entity, unlike the single-row
        /// delete above it.
        /// </summary>
        Task DeleteAdditionalWorkDetailsAsync(int elevAdditionalWork);

        Task<elev_additionalwork_detail> GetElevAdditionalWorkDetailByIdAsync(int elevAdditionalWorkDetailId);

        Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsAsync();

        /// <summary>
        /// Returns only the details of one additional work id, as opposed to the unfiltered list
        /// from GetElevAdditionalWorkDetailsAsync.
        /// </summary>
        Task<IList<elev_additionalwork_detail>> GetElevAdditionalWorkDetailsByElevAdditionalWorkIdAsync(int elevAdditionalWorkId);

        Task InsertElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail);

        Task UpdateElevAdditionalWorkDetailAsync(elev_additionalwork_detail elevAdditionalWorkDetail);
    }
}
