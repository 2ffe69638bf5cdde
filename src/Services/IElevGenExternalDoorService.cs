/*
 * Declares asynchronous create, read, update and delete operations for elev_gen_external_door
 * records, plus one paged text search.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevGenExternalDoorService
{
    Task DeleteElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);

    /// <summary>
    /// With searchText null and pageSize int.MaxValue by default, a bare call returns page 0
    /// holding every row.
    /// </summary>
    Task<IPagedList<elev_gen_external_door>> GetAllElevGenExternalDoorsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_gen_external_door> GetElevGenExternalDoorByIdAsync(int elevGenExternalDoorId);

    Task InsertElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);

    Task UpdateElevGenExternalDoorAsync(elev_gen_external_door elevGenExternalDoor);
}
