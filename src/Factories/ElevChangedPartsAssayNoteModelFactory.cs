/*
 * Builds the admin view models for changed-parts assay notes and for the detail rows that belong
 * to each note. It covers the note search and list grids, the note edit model, and the detail grid
 * and edit model nested under a note. Entities become models through ToModel, and each grid result
 * wraps a paged list with PrepareToGrid. The note edit model stores the note's Id in its nested
 * detail search model, and that Id is the key the detail list later uses to load only that note's
 * details. Per-language Note text is read from the localization service only when an existing
 * entity is passed in.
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

/// <summary>
/// Represents the ElevChangedPartsAssayNote model factory implementation
/// </summary>
public class ElevChangedPartsAssayNoteModelFactory : IElevChangedPartsAssayNoteModelFactory
{

    /// <summary>
    /// Loads the note entities that fill the note grid.
    /// </summary>
    readonly private IElevChangedPartsAssayNoteService _elevChangedPartsAssayNoteService;
    readonly private ILocalizationService _localizationService;
    readonly private ILocalizedModelFactory _localizedModelFactory;
    readonly private IStoreMappingSupportedModelFactory _storeMappingSupportedModelFactory;
    /// <summary>
    /// Loads the detail rows that belong to a given note.
    /// </summary>
    readonly private IElevChangedPartsAssayNoteDetailService _elevChangedPartsAssayNoteDetailService;
    /// <summary>
    /// Fills the dropdown of assays on the note edit model.
    /// </summary>
    readonly private IElevAdminModelFactory _elevAdminModelFactory;
    #region Ctor

    public ElevChangedPartsAssayNoteModelFactory(
        IElevAdminModelFactory elevAdminModelFactory,
        IElevChangedPartsAssayNoteService elevChangedPartsAssayNoteService,
        ILocalizationService localizationService,
        ILocalizedModelFactory localizedModelFactory,
        IStoreMappingSupportedModelFactory storeMappingSupportedModelFactory,
        IElevChangedPartsAssayNoteDetailService elevChangedPartsAssayNoteDetailService)
    {
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevChangedPartsAssayNoteService = elevChangedPartsAssayNoteService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _storeMappingSupportedModelFactory = storeMappingSupportedModelFactory;
        _elevChangedPartsAssayNoteDetailService = elevChangedPartsAssayNoteDetailService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare elevchangedpartsassaynotedetail search model
    /// </summary>
    /// <param name="searchModel">ElevChangedPartsAssayNoteDetail search model</param>
    /// <param name="elevChangedPartsAssayNote">ElevChangedPartsAssayNote</param>
    /// <returns>ElevChangedPartsAssayNoteDetail search model</returns>
    protected virtual ElevChangedPartsAssayNoteDetailSearchModel PrepareElevChangedPartsAssayNoteDetailSearchModel(ElevChangedPartsAssayNoteDetailSearchModel searchModel,
        elev_changed_parts_assay_note elevChangedPartsAssayNote)
    {
        // Both arguments are required, because the note's Id is copied into the search model.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        if (elevChangedPartsAssayNote == null)
            throw new ArgumentNullException(nameof(elevChangedPartsAssayNote));

        // Ties the nested detail grid to this note, so the detail list query is filtered by this
        // Id.
        searchModel.ElevChangedPartsAssayNoteId = elevChangedPartsAssayNote.Id;

        // Applies the admin grid page size settings before the model reaches the view.
        searchModel.SetGridPageSize();

        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare ElevChangedPartsAssayNote search model
    /// </summary>
    /// <param name="searchModel">ElevChangedPartsAssayNote search model</param>
    /// <returns>ElevChangedPartsAssayNote search model</returns>
    public virtual Task<ElevChangedPartsAssayNoteSearchModel> PrepareElevChangedPartsAssayNoteSearchModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel)
    {
        // Nothing here needs awaiting, so the prepared model is returned as an already completed
        // task.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        searchModel.SetGridPageSize();

        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged ElevChangedPartsAssayNote list model
    /// </summary>
    /// <param name="searchModel">ElevChangedPartsAssayNote search model</param>
    /// <returns>ElevChangedPartsAssayNote list model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteListModel> PrepareElevChangedPartsAssayNoteListModelAsync(ElevChangedPartsAssayNoteSearchModel searchModel)
    {
        // The search model supplies the paging for the in-memory slice below.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        //get ElevChangedPartsAssayNotes
		var elevChangedPartsAssayNotes = await _elevChangedPartsAssayNoteService.GetAllElevChangedPartsAssayNotesAsync(null, 0, int.MaxValue);
        // Every note is loaded at once (page 0, size int.MaxValue), and paging happens here in
        // memory from the grid's page and page size. For example, with 35 notes, page 2 and page
        // size 10, the grid receives notes 11 to 20.
        var elevChangedPartsAssayNotesPage = elevChangedPartsAssayNotes.ToPagedList(searchModel);
        //prepare grid model
        var model = new ElevChangedPartsAssayNoteListModel().PrepareToGrid(searchModel, elevChangedPartsAssayNotesPage, () =>
        {
            // Maps only the rows of the current page, not the full loaded set.
            return elevChangedPartsAssayNotesPage.Select(elevChangedPartsAssayNote =>
            {
                //fill in model values from the entity
                var elevChangedPartsAssayNoteModel = elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();
                // The entity-to-model mapping is the whole row; no related data is looked up.
                return elevChangedPartsAssayNoteModel;
            });
        });
        return model;
    }

    /// <summary>
    /// Prepare ElevChangedPartsAssayNote model
    /// </summary>
    /// <param name="model">ElevChangedPartsAssayNote model</param>
    /// <param name="elevChangedPartsAssayNote">ElevChangedPartsAssayNote</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>ElevChangedPartsAssayNote model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteModel> PrepareElevChangedPartsAssayNoteModelAsync(ElevChangedPartsAssayNoteModel model,
        elev_changed_parts_assay_note elevChangedPartsAssayNote, bool excludeProperties = false)
    {
        // Stays null for a new note, so no stored translations are read.
        Func<ElevChangedPartsAssayNoteLocalizedModel, int, Task> localizedModelConfiguration = null;
        if (elevChangedPartsAssayNote != null)
        {
            //fill in model values from the entity
            if (model == null)
            {
                // A model passed in by the caller is kept, so values posted back after a failed
                // save are not overwritten by the stored entity.
                model = elevChangedPartsAssayNote.ToModel<ElevChangedPartsAssayNoteModel>();
            }
            // prepare model changedparts assay note detail search model
            PrepareElevChangedPartsAssayNoteDetailSearchModel(model.ElevChangedPartsAssayNoteDetailSearchModel, elevChangedPartsAssayNote);

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false flags ask only for the stored translation in that language, with
                // no fallback to the entity's own Note.
                locale.Note = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNote, entity => entity.Note, languageId, false, false);
            };

        }
        // This runs for new and existing notes alike. When no entity is given, the caller's model
        // is used as it is, so it must not be null here. The list is filled with true and the
        // localized empty-item text as arguments.
        await _elevAdminModelFactory.PrepareElevChangedPartsAssaysAsync(model.AvailableElevChangedPartsAssays, true, await _localizationService.GetResourceAsync("Admin.Common.EmptyItemText"));

        //set localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // On a new note, Locales is built with a null configuration, so no translations are filled
        // in.
        return model;
    }


    /// <summary>
    /// Prepare paged elevchangedpartsassaynotedetail list model
    /// </summary>
    /// <param name="searchModel">ElevChangedPartsAssayNoteDetail search model</param>
    /// <param name="elevChangedPartsAssayNote">ElevChangedPartsAssayNote</param>
    /// <returns>ElevChangedPartsAssayNoteDetail list model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteDetailListModel> PrepareElevChangedPartsAssayNoteDetailListModelAsync(ElevChangedPartsAssayNoteDetailSearchModel searchModel,
        elev_changed_parts_assay_note elevChangedPartsAssayNote)
    {
        // The note is required, because only its Id is used to choose which details to load.
        if (searchModel == null)
            throw new ArgumentNullException(nameof(searchModel));

        // Null checks come before any data access, so a bad call fails without querying.
        if (elevChangedPartsAssayNote == null)
            throw new ArgumentNullException(nameof(elevChangedPartsAssayNote));

        //get elevchangedpartsassaynotedetails
        var elevChangedPartsAssayNoteDetails = (await _elevChangedPartsAssayNoteDetailService.GetElevChangedPartsAssayNoteDetailsByElevChangedPartsAssayNoteIdAsync(elevChangedPartsAssayNote.Id))
            .ToPagedList(searchModel);

        //prepare grid model
        var model = new ElevChangedPartsAssayNoteDetailListModel().PrepareToGrid(searchModel, elevChangedPartsAssayNoteDetails, () =>
        {
            // Maps only the rows of the current page; the paging itself was done in memory by
            // ToPagedList above.
            return elevChangedPartsAssayNoteDetails.Select(elevChangedPartsAssayNoteDetail => elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>());
        });

        return model;
    }

    /// <summary>
    /// Prepare elevchangedpartsassaynotedetail model
    /// </summary>
    /// <param name="model">ElevChangedPartsAssayNoteDetail model</param>
    /// <param name="elevChangedPartsAssayNote">ElevChangedPartsAssayNote</param>
    /// <param name="elevChangedPartsAssayNoteDetail">ElevChangedPartsAssayNoteDetail</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>ElevChangedPartsAssayNoteDetail model</returns>
    public virtual async Task<ElevChangedPartsAssayNoteDetailModel> PrepareElevChangedPartsAssayNoteDetailModelAsync(ElevChangedPartsAssayNoteDetailModel model,
        elev_changed_parts_assay_note elevChangedPartsAssayNote, elev_changed_parts_assay_note_detail elevChangedPartsAssayNoteDetail, bool excludeProperties = false)
    {
        // Stays null when no detail entity exists yet, which is the case when a new detail is
        // being added.
        Func<ElevChangedPartsAssayNoteDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevChangedPartsAssayNoteDetail != null)
        {
            // A model the caller passes in (for example, one posted back) is kept rather than
            // rebuilt from the entity.
            if (model == null)
            {
                //fill in model values from the entity
                model = elevChangedPartsAssayNoteDetail.ToModel<ElevChangedPartsAssayNoteDetailModel>();
            }

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // Reads only the translation stored for this language, without falling back to the
                // entity's Note.
                locale.Note = await _localizationService.GetLocalizedAsync(elevChangedPartsAssayNoteDetail, entity => entity.Note, languageId, false, false);
            };
        }

        // Runs even for a new detail, so the parent note must not be null, and for a new detail
        // the caller's model must not be null either. This links the detail to its note.
        model.ElevChangedPartsAssayNoteId = elevChangedPartsAssayNote.Id;

        //set localized models
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // With excludeProperties true, Locales is left exactly as the caller supplied it.
        return model;
    }

    #endregion
}
