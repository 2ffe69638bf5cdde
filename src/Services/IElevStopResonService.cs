/*
 * Declares CRUD and a paged text search for elev_stop_reason records.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Data;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevStopResonService
    {
        Task DeleteElevStopResonAsync(elev_stop_reason elevStopReson);

        /// <summary>
        /// The page index parameter is named page, not pageIndex, so named-argument calls must use
        /// page. It defaults to 0 and pageSize to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_stop_reason>> GetAllElevStopResonsAsync(string searchText = null, int page = 0, int pageSize = int.MaxValue);

        Task<elev_stop_reason> GetElevStopResonByIdAsync(int elevStopResonId);

        Task InsertElevStopResonAsync(elev_stop_reason elevStopReson);

        Task UpdateElevStopResonAsync(elev_stop_reason elevStopReson);
    }
}
