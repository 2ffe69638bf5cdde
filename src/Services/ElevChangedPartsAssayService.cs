/*
 * Reads and writes assays and their detail rows through two repositories, without caching. The
 * main read builds a filtered, newest-first query inside a callback and lets the repository page
 * it. The approval flag is always applied, while the other filters apply only when given. Detail
 * methods handle single rows only, and deleting an assay removes just that row, leaving any detail
 * rows that carry its ElevChangedPartsAssayId.
 */
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Stores;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Messages;
using Nop.Services.Orders;
using Nop.Services.Plugins;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using System;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Claims;
using System.Threading.Tasks;


namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// ElevChangedPartsAssay service
    /// </summary>
    public class ElevChangedPartsAssayService : IElevChangedPartsAssayService
    {
        #region Fields

        /// <summary>
        /// Repository for assay header rows.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay> _elevChangedPartsAssayRepository;
        /// <summary>
        /// Repository for assay detail rows. It is used only by the single-row detail methods here.
        /// </summary>
        private readonly IRepository<elev_changed_parts_assay_detail> _elevChangedPartsAssayDetailRepository;

        #endregion

        #region Ctor

        /// <summary>
        /// Just stores the two repositories, so construction performs no queries.
        /// </summary>
        public ElevChangedPartsAssayService(IRepository<elev_changed_parts_assay> elevChangedPartsAssayRepository,
            IRepository<elev_changed_parts_assay_detail> elevChangedPartsAssayDetailRepository)
        {
            _elevChangedPartsAssayRepository = elevChangedPartsAssayRepository;
            _elevChangedPartsAssayDetailRepository = elevChangedPartsAssayDetailRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deletes a elevChangedPartsAssay
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            // Deletes only the assay row. Its details are not looked up or removed here.
            await _elevChangedPartsAssayRepository.DeleteAsync(elevChangedPartsAssay);
        }

        /// <summary>
        /// Deletes a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Removes the one detail entity given, without touching its assay.
            await _elevChangedPartsAssayDetailRepository.DeleteAsync(elevChangedPartsAssayDetail);
        }

        /// <summary>
        /// Gets all elevChangedPartsAssay
        /// </summary>
        /// <param name="customerApproved">Filter by customer approval</param>
        /// <param name="elevatorNum">Filter by  Elevator Number</param>
        /// <returns>A task that represents the asynchronous operation
        public virtual async Task<IPagedList<elev_changed_parts_assay>> GetAllElevChangedPartsAssaysAsync(bool customerApproved = false, string elevatorNum = null,
            DateTime? createdFromUtc = null, DateTime? createdToUtc = null,
            string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            // All filters and the sort are composed inside this callback, and the repository then
            // applies paging to the result. pageIndex is zero-based: index 1 with size 25 returns
            // rows 26 to 50. The defaults return every match in a single page.
            var query = await _elevChangedPartsAssayRepository.GetAllPagedAsync(query =>
            {
                // Null or empty elevatorNum skips the filter. Otherwise ElevatorNum must contain
                // the given text, so a partial number matches.
                if (!string.IsNullOrEmpty(elevatorNum))
                    query = query.Where(pr => pr.ElevatorNum.Contains(elevatorNum));
                // Applied on every call with no opt-out. Because the default is false, calling
                // with no arguments returns only assays whose CustomerApproved is false.
                query = query.Where(pr => pr.CustomerApproved == customerApproved);
                // Both date bounds are inclusive, since an AssayDate equal to either bound passes.
                // If createdFromUtc is later than createdToUtc, no row can satisfy both filters
                // and the result is empty.
                if (createdFromUtc.HasValue)
                    query = query.Where(pr => createdFromUtc.Value <= pr.AssayDate);
                if (createdToUtc.HasValue)
                    query = query.Where(pr => createdToUtc.Value >= pr.AssayDate);
                // Null or empty searchText adds nothing. Otherwise Title must contain the text.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Title.Contains(searchText));
                // The sort follows the filters and precedes paging, so page 0 always begins with
                // the newest AssayDate among the matching rows.
                query = query.OrderByDescending(pr => pr.AssayDate);

                return query;
            }, pageIndex, pageSize);

            // Returns the paged list together with its paging totals.
            return query;
        }

        /// <summary>
        /// Gets a elevChangedPartsAssay
        /// </summary>
        public virtual async Task<elev_changed_parts_assay> GetElevChangedPartsAssayByIdAsync(int elevChangedPartsAssayId)
        {
            // The cache callback returns default, a null key, so the assay is fetched by id
            // without a cache key.
            return await _elevChangedPartsAssayRepository.GetByIdAsync(elevChangedPartsAssayId, cache => default);
        }
        /// <summary>
        /// Gets a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId)
        {
            // Fetches one detail by id, likewise with a null cache key.
            return await _elevChangedPartsAssayDetailRepository.GetByIdAsync(elevChangedPartsAssayDetailId, cache => default);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssay
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            // Inserts the assay as given. Its details are inserted separately and linked through
            // their ElevChangedPartsAssayId.
            await _elevChangedPartsAssayRepository.InsertAsync(elevChangedPartsAssay);
        }

        /// <summary>
        /// Inserts a elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Inserts one detail row with whatever assay id it carries. No check on that id is
            // made here.
            await _elevChangedPartsAssayDetailRepository.InsertAsync(elevChangedPartsAssayDetail);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssay
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay)
        {
            // Saves the assay's current values. A change to CustomerApproved moves it between the
            // two sets the list query can return.
            await _elevChangedPartsAssayRepository.UpdateAsync(elevChangedPartsAssay);
        }
        /// <summary>
        /// Updates the elevChangedPartsAssayDetail
        /// </summary>
        public virtual async Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail)
        {
            // Saves the current values of one detail row.
            await _elevChangedPartsAssayDetailRepository.UpdateAsync(elevChangedPartsAssayDetail);
        }
        #endregion
    }
}
