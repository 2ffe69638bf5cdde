/*
 * Declares the data operations for elev_changed_parts_assay_detail rows: single insert, update and
 * delete, lookup by id, an unfiltered list, a list for one parent assay id and a bulk delete by
 * that parent id. The per-parent read and delete both take a plain int instead of an entity.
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
using System.Collections.Generic;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Claims;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevChangedPartsAssayDetailService
    {
        /// <summary>
        /// Removes one detail row given as an entity.
        /// </summary>
        Task DeleteElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);

        /// <summary>
        /// Works on all detail rows of one assay, selected by the int passed in rather than by an
        /// entity.
        /// </summary>
        Task DeleteElevChangedPartsAssayDetailsAsync(int elevChangedPartsAssay);

        /// <summary>
        /// Looks up a single detail row by its own id, not by the parent assay id.
        /// </summary>
        Task<elev_changed_parts_assay_detail> GetElevChangedPartsAssayDetailByIdAsync(int elevChangedPartsAssayDetailId);

        /// <summary>
        /// Returns every detail row with no filter, unlike the per-assay method below.
        /// </summary>
        Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsAsync();

        /// <summary>
        /// Returns the rows belonging to one assay id as a list.
        /// </summary>
        Task<IList<elev_changed_parts_assay_detail>> GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(int elevChangedPartsAssayId);

        /// <summary>
        /// Adds a new detail row given as an entity.
        /// </summary>
        Task InsertElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);

        Task UpdateElevChangedPartsAssayDetailAsync(elev_changed_parts_assay_detail elevChangedPartsAssayDetail);
    }
}
