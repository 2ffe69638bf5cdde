/*
 * Declares asynchronous operations for elev_gen_guids_and_hook_product rows, with plural members
 * keyed by an int parent id next to single-row create, read, update and delete.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services;

public interface IElevGenGuidsAndHookProductService
{
    Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

    /// <summary>
    /// Takes the parent key as an int named elevGenGuidsAndHook, not an entity.
    /// </summary>
    Task DeleteElevGenGuidsAndHookProductsAsync(int elevGenGuidsAndHook);

    Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId);

    /// <summary>
    /// Argument-free read returning one unpaged IList.
    /// </summary>
    Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsAsync();

    Task<IList<elev_gen_guids_and_hook_product>> GetElevGenGuidsAndHookProductsByElevGenGuidsAndHookIdAsync(int elevGenGuidsAndHookId);

    Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);

    Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct);
}
