/*
 * Declares create, read, update and delete for elev_manufacture_of records, plus a paged text
 * search.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevManufactureOfService
    {
        Task DeleteElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);

        /// <summary>
        /// With searchText null and the page defaults, a call asks for page 0 with a page size of
        /// int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_manufacture_of>> GetAllElevManufactureOfsAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_manufacture_of> GetElevManufactureOfByIdAsync(int elevManufactureOfId);

        Task InsertElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);

        Task UpdateElevManufactureOfAsync(elev_manufacture_of elevManufactureOf);
    }
}
