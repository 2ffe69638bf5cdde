/*
 * Declares asynchronous create, read, update and delete operations for elev_gen_external_plate
 * records, plus one paged text search.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevGenExternalPlateService
{
    Task DeleteElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);

    /// <summary>
    /// With searchText null and pageSize int.MaxValue by default, a bare call returns page 0
    /// holding every row.
    /// </summary>
    Task<IPagedList<elev_gen_external_plate>> GetAllElevGenExternalPlatesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

    Task<elev_gen_external_plate> GetElevGenExternalPlateByIdAsync(int elevGenExternalPlateId);

    Task InsertElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);

    Task UpdateElevGenExternalPlateAsync(elev_gen_external_plate elevGenExternalPlate);
}
