/*
 * Manages elev_gen_guids_and_hook rows and their child elev_gen_guids_and_hook_product rows
 * through two injected repositories. Parent rows support paged text search, lookup by key and
 * plain writes. Child rows are written one by one and listed by parent id straight from the table,
 * with no cache involved. Deleting a parent here removes only that row; child rows are deleted
 * only through their own method.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public class ElevGenGuidsAndHookService : IElevGenGuidsAndHookService
    {
        #region Fields

        /// <summary>
        /// Repository for parent rows; it serves search, lookup by id and the parent insert, update
        /// and delete.
        /// </summary>
        private readonly IRepository<elev_gen_guids_and_hook> _elevGenGuidsAndHookRepository;
        /// <summary>
        /// Repository for child rows; it serves the per-parent list and the child insert, update
        /// and delete.
        /// </summary>
        private readonly IRepository<elev_gen_guids_and_hook_product> _elevGenGuidsAndHookProductRepository;

        #endregion

        #region Ctor

        public ElevGenGuidsAndHookService(IRepository<elev_gen_guids_and_hook> elevGenGuidsAndHookRepository,
            IRepository<elev_gen_guids_and_hook_product> elevGenGuidsAndHookProductRepository)
        {
            _elevGenGuidsAndHookRepository = elevGenGuidsAndHookRepository;
            _elevGenGuidsAndHookProductRepository = elevGenGuidsAndHookProductRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a ElevGenGuidsAndHook
        /// </summary>
        /// <param name="ElevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        public virtual async Task DeleteElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Deletes only the given parent row; nothing here touches its child rows.
            await _elevGenGuidsAndHookRepository.DeleteAsync(elevGenGuidsAndHook);
        }

        /// <summary>
        /// Deletes a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        public virtual async Task DeleteElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
        {
            // Removes one child row and leaves its parent and the other children as they are.
            await _elevGenGuidsAndHookProductRepository.DeleteAsync(elevGenGuidsAndHookProduct);
        }

        /// <summary>
        /// Gets all ElevGenGuidsAndHookDProducts
        /// </summary>
        /// <param name="ElevGenGuidsAndHookId">ElevGenGuidsAndHook id</param>
        /// <returns>ElevGenGuidsAndHookDProducts Name list</returns>
        public virtual async Task<IList<elev_gen_guids_and_hook_product>> GetAllElevGenGuidsAndHookDProductsAsync(int elevGenGuidsAndHookId)
        {
            // Filters the child table on the parent id. An id with no children, such as 0,
            // produces an empty list rather than null.
            var query = from rec in _elevGenGuidsAndHookProductRepository.Table
                        where rec.ElevGenGuidsAndHookId == elevGenGuidsAndHookId
                        select rec;

            // The query runs here against the table directly, with no cache, so the result
            // reflects the current rows.
            return await query.ToListAsync();
        }


        /// <summary>
        /// Gets all ElevGenGuidsAndHooks
        /// </summary>
        /// <param name="searchText">Search Text</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        /// <returns>ElevGenGuidsAndHooks Name list</returns>
        public virtual async Task<IPagedList<elev_gen_guids_and_hook>>
         GetAllElevGenGuidsAndHooksAsync(string searchText = null,
         int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // The repository applies this lambda and then pages; with the defaults pageIndex 0 and
            // pageSize int.MaxValue, every matching parent lands on one page.
            return await _elevGenGuidsAndHookRepository.GetAllPagedAsync(query =>
            {
                // Filtering is skipped for a null or empty searchText. Otherwise a parent matches
                // when its Name or Description contains the text.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText)
                            || pr.Description.Contains(searchText));
                return query;
            }, pageIndex, pageSize);
        }

        /// <summary>
        /// Gets a ElevGenGuidsAndHook
        /// </summary>
        /// <param name="elevGenGuidsAndHooksId">ElevGenGuidsAndHook identifier</param>
        /// <returns>ElevGenGuidsAndHook</returns>
        public virtual async Task<elev_gen_guids_and_hook> GetElevGenGuidsAndHookByIdAsync(int elevGenGuidsAndHookId)
        {
            // Both by-id reads pass a cache-key factory that returns default, which leaves the
            // choice of cache key to the repository.
            return await _elevGenGuidsAndHookRepository.GetByIdAsync(elevGenGuidsAndHookId, cache => default);
        }

        /// <summary>
        /// Gets a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="elevGenGuidsAndHookProductId">ElevGenGuidsAndHookProduct identifier</param>
        /// <returns>ElevGenGuidsAndHookProduct</returns>
        public virtual async Task<elev_gen_guids_and_hook_product> GetElevGenGuidsAndHookProductByIdAsync(int elevGenGuidsAndHookProductId)
        {
            return await _elevGenGuidsAndHookProductRepository.GetByIdAsync(elevGenGuidsAndHookProductId, cache => default);
        }

        /// <summary>
        /// Inserts a ElevGenGuidsAndHook
        /// </summary>
        /// <param name="ElevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        public virtual async Task InsertElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Writes the new parent row through its repository; child rows are inserted separately
            // through the child method.
            await _elevGenGuidsAndHookRepository.InsertAsync(elevGenGuidsAndHook);
        }

        /// <summary>
        /// Inserts a ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="ElevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        public virtual async Task InsertElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
        {
            // Adds one child row. Its ElevGenGuidsAndHookId decides which parent's list it will
            // appear in.
            await _elevGenGuidsAndHookProductRepository.InsertAsync(elevGenGuidsAndHookProduct);
        }

        /// <summary>
        /// Updates the ElevGenGuidsAndHook
        /// </summary>
        /// <param name="ElevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        public virtual async Task UpdateElevGenGuidsAndHookAsync(elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Passes the parent entity to its repository unchanged.
            await _elevGenGuidsAndHookRepository.UpdateAsync(elevGenGuidsAndHook);
        }

        /// <summary>
        /// Updates the ElevGenGuidsAndHookProduct
        /// </summary>
        /// <param name="ElevGenGuidsAndHookProduct">ElevGenGuidsAndHookProduct</param>
        public virtual async Task UpdateElevGenGuidsAndHookProductAsync(elev_gen_guids_and_hook_product elevGenGuidsAndHookProduct)
        {
            // Passes the child entity to its repository unchanged; if its ElevGenGuidsAndHookId
            // changes, it will appear in the new parent's list.
            await _elevGenGuidsAndHookProductRepository.UpdateAsync(elevGenGuidsAndHookProduct);
        }
        #endregion
    }
}
