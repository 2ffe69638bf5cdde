/*
 * Declares the admin model-building contract for changed-parts assay notes and their detail lines:
 * a search model, a list model from it, an edit model for one note, and for details a list and an
 * edit model.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevChangedPartsAssayNoteModelFactory
{
    Task<ElevChangedPartsAssayNoteSearchModel> PrepareElevChangedPartsAssayNoteSearchModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel);

    Task<ElevChangedPartsAssayNoteListModel> PrepareElevChangedPartsAssayNoteListModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel);

    Task<ElevChangedPartsAssayNoteModel> PrepareElevChangedPartsAssayNoteModelAsync(ElevChangedPartsAssayNoteModel model, elev_changed_parts_assay_note elevChangedPartsAssayNote, bool excludeProperties = false);

    Task<ElevChangedPartsAssayNoteDetailListModel> PrepareElevChangedPartsAssayNoteDetailListModelAsync(ElevChangedPartsAssayNoteDetailSearchModel searchModel, elev_changed_parts_assay_note elevChangedPartsAssayNote);

    /// <summary>
    /// The detail edit method takes the parent note and the detail entity together, with
    /// excludeProperties false unless passed, so a detail model is always prepared alongside its
    /// note.
    /// </summary>
    Task<ElevChangedPartsAssayNoteDetailModel> PrepareElevChangedPartsAssayNoteDetailModelAsync(ElevChangedPartsAssayNoteDetailModel model, elev_changed_parts_assay_note elevChangedPartsAssayNote, elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, bool excludeProperties = false);
}
