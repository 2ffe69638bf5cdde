/*
 * Declares asynchronous create, read, update and delete operations for elev_machine_room_site
 * records, with a paged search that takes an optional customer id and text.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevMachineRoomSiteService
    {
        Task DeleteElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);

        /// <summary>
        /// customerId defaults to 0 and searchText to null; pageSize int.MaxValue fits every match
        /// into page 0.
        /// </summary>
        Task<IPagedList<elev_machine_room_site>> GetAllElevMachineRoomSitesAsync(int customerId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_machine_room_site> GetElevMachineRoomSiteByIdAsync(int elevMachineRoomSiteId);

        Task InsertElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);

        Task UpdateElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite);
    }
}
