/*
 * Declares asynchronous create, read, update and delete operations for elev_machine_type records,
 * plus a paged search by title.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevMachineTypeService
    {
        Task DeleteElevMachineTypeAsync(elev_machine_type elevMachineType);

        /// <summary>
        /// title defaults to null and pageSize to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_machine_type>> GetAllElevMachineTypesAsync(string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_machine_type> GetElevMachineTypeByIdAsync(int elevMachineTypeId);

        Task InsertElevMachineTypeAsync(elev_machine_type elevMachineType);

        Task UpdateElevMachineTypeAsync(elev_machine_type elevMachineType);
    }
}
