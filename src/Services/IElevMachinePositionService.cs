/*
 * Declares asynchronous create, read, update and delete operations for elev_machine_position
 * records, with a paged search that takes an optional customer id and text.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevMachinePositionService
    {
        Task DeleteElevMachinePositionAsync(elev_machine_position elevMachinePosition);

        /// <summary>
        /// customerId defaults to 0 and searchText to null; pageSize int.MaxValue fits every match
        /// into page 0.
        /// </summary>
        Task<IPagedList<elev_machine_position>> GetAllElevMachinePositionsAsync(int customerId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_machine_position> GetElevMachinePositionByIdAsync(int elevMachinePositionId);

        Task InsertElevMachinePositionAsync(elev_machine_position elevMachinePosition);

        Task UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition);
    }
}
