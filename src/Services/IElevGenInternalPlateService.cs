/*
 * Declares asynchronous create, read, update and delete operations for elev_gen_internal_plate
 * records, plus one paged text search.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenInternalPlateService
    {
        Task DeleteElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);

        /// <summary>
        /// With searchText null and pageSize int.MaxValue by default, a bare call returns page 0
        /// holding every row.
        /// </summary>
        Task<IPagedList<elev_gen_internal_plate>> GetAllElevGenInternalPlatesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_gen_internal_plate> GetElevGenInternalPlateByIdAsync(int elevGenInternalPlateId);

        Task InsertElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);

        Task UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate);
    }
}
