/*
 * Declares the operations for elev_additional_work records: delete, insert and update one, and
 * read all, one by id or several by ids.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Stores;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Services.Stores;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevAdditionalWorkService
    {
        Task DeleteElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);

        Task<IList<elev_additional_work>> GetAllElevAdditionalWorksAsync();

        Task<elev_additional_work> GetElevAdditionalWorkByIdAsync(int elevAdditionalWorkId);

        /// <summary>
        /// Takes an array of ids and returns a list, so several records can be loaded in one call.
        /// </summary>
        Task<IList<elev_additional_work>> GetElevAdditionalWorksByIdsAsync(int[] elevAdditionalWorkIds);

        Task InsertElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);

        Task UpdateElevAdditionalWorkAsync(elev_additional_work elevAdditionalWork);
    }
}
