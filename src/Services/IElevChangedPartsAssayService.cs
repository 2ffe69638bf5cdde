/*
 * Declares the asynchronous operations for elev_changed_parts_assay records and their
 * elev_changed_parts_assay_detail rows, so one injected service covers both the parent and its
 * detail entities. Every member returns a Task and has to be awaited. Reads come either by single
 * id or through one paged list query with optional filters.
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
    public interface IElevChangedPartsAssayService
    {
        Task DeleteElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);

        Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);

        /// <summary>
        /// Every parameter has a default, so a bare call gets page 0 with a page size of
        /// int.MaxValue. approved is a plain bool defaulting to false, not a nullable one, so a
        /// caller cannot pass "no value" for it. The date bounds are named as UTC values.
        /// </summary>
        Task<IPagedList<elev_changed_parts_assay>> GetAllElevChangedPartsAssaysAsync(bool approved = false, string elevatorNum = null, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string title = null, int pageIndex = 0, int pageSize = int.MaxValue);

        /// <summary>
        /// Looks up one parent record by its int id and returns it as the task result.
        /// </summary>
        Task<elev_changed_parts_assay> GetElevChangedPartsAssayByIdAsync(int elevChangedPartsAssayId);

        Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId);

        Task InsertElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);

        Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);

        Task UpdateElevChangedPartsAssayAsync(elev_changed_parts_assay elevChangedPartsAssay);

        Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);
    }
}
