/*
 * Declares the data operations for elev_changed_parts_assay_note_detail rows: single insert,
 * update and delete, lookup by id, a list of all rows, a list for one parent note id and a bulk
 * delete by that id. Parent-scoped calls take the note id as an int.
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
    public interface IElevChangedPartsAssayNoteDetailService
    {
        /// <summary>
        /// Deletes one note detail row passed as an entity.
        /// </summary>
        Task DeleteElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);

        /// <summary>
        /// Deletes by the int identifying the parent note rather than by a row entity.
        /// </summary>
        Task DeleteElevChangedPartsAssayNoteDetailsAsync(int elevChangedPartsAssayNote);

        /// <summary>
        /// Finds a single note detail row by its own id.
        /// </summary>
        Task<elev_changed_parts_assay_note_detail> GetElevChangedPartsAssayNoteDetailByIdAsync(int elevChangedPartsAssayNoteDetailId);

        /// <summary>
        /// Returns all note detail rows without filtering.
        /// </summary>
        Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsAsync();

        /// <summary>
        /// Returns only the rows of one parent note id.
        /// </summary>
        Task<IList<elev_changed_parts_assay_note_detail>> GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(int elevChangedPartsAssayNoteId);

        /// <summary>
        /// Adds one note detail row.
        /// </summary>
        Task InsertElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);

        /// <summary>
        /// Saves changes to an existing note detail row.
        /// </summary>
        Task UpdateElevChangedPartsAssayNoteDetailAsync(elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail);
    }
}
