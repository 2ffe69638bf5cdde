/*
 * Declares asynchronous operations for elev_gen_guids_and_hook records and their
 * elev_gen_guids_and_hook_product rows. Parents are reached by id or paged text search, products
 * per parent as a plain list, and both types are changed one row at a time.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenGuidsAndHookService
    {
        Task DeleteElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

        /// <summary>
        /// Returns an unpaged IList for one parent id; the "DProducts" spelling is part of the
        /// name.
        /// </summary>
        Task<IList<elev_gen_guids_and_hook_product>> GetAllElevGenGuidsAndHookDProductsAsync(int elevGenGuidsAndHookId);

        /// <summary>
        /// searchText defaults to null and pageSize to int.MaxValue, so page 0 can hold every
        /// match.
        /// </summary>
        Task<IPagedList<elev_gen_guids_and_hook>> GetAllElevGenGuidsAndHooksAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_gen_guids_and_hook> GetElevGenGuidsAndHookByIdAsync(int elevGenGuidsAndHookId);

        Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId);

        Task InsertElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

        Task UpdateElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook);

        Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);
    }
}
