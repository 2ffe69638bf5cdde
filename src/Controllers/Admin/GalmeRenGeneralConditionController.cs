/*
 * Serves admin JSON endpoints that list, create, update and delete two levels of records: general
 * conditions and the detail lines that belong to each one. Each list action reads a text filter
 * from a posted form field and returns every match as grid data in a single page. The create and
 * update actions write the base fields through the matching entity service, then store
 * per-language copies through the localized entity service. Each parent row in the list carries a
 * detail search model holding its own Id, and ListDetail filters detail lines by that Id. The
 * other actions answer with a JSON success flag.
 */
using System;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.Filters;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Framework.Models.Extensions;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using System.Linq;

using Nop.Services.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Web.Framework.Mvc;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers.Admin
{
    /// <summary>
    /// Every action returns JSON rather than a view, so callers are client-side grids and forms
    /// that read either grid data or a success flag.
    /// </summary>
    public class GalmeRenGeneralConditionController : BaseAdminController
    {
        #region Fields

        private readonly IGalmeRenGeneralConditionService _galmeRenGeneralConditionService;
        private readonly IGalmeRenGeneralConditionDetailService _galmeRenGeneralConditionDetailService;
        /// <summary>
        /// Holds per-language copies of entity properties, stored apart from the base columns that
        /// the two entity services write.
        /// </summary>
        private readonly ILocalizedEntityService _localizedEntityService;

        #endregion

        public GalmeRenGeneralConditionController(IGalmeRenGeneralConditionService galmeRenGeneralConditionService,
            IGalmeRenGeneralConditionDetailService galmeRenGeneralConditionDetailService,
            ILocalizedEntityService localizedEntityService)
        {
            _galmeRenGeneralConditionService = galmeRenGeneralConditionService;
            _galmeRenGeneralConditionDetailService = galmeRenGeneralConditionDetailService;
            _localizedEntityService = localizedEntityService;
        }
        #region Utilities

        /// <summary>
        /// Calls PrepareLocale on each locale and passes the list size, so every entry gets the
        /// same derived GeneralConditionId.
        /// </summary>
        protected virtual void PrepareLocales(IList<GalmeRenGeneralConditionLocalizedModel> locales)
        {
            foreach (var locale in locales)
                PrepareLocale(locale, locales.Count);
        }

        protected virtual void PrepareLocale(GalmeRenGeneralConditionLocalizedModel locale, int existedGeneralConditionLanguage)
        {
            // Worked example: with three locales, each one gets 4. An empty list leaves nothing to
            // set.
            locale.GeneralConditionId = existedGeneralConditionLanguage + 1;
        }

        /// <summary>
        /// This is the detail version of the step above. It also copies the parent Id and display
        /// order onto each locale, so every language entry carries the detail's own values.
        /// </summary>
        protected virtual void PrepareLocales(IList<GalmeRenGeneralConditionDetailLocalizedModel> locales, int galmeRenGeneralConditionId, int displayOrder)
        {
            foreach (var locale in locales)
                PrepareLocale(locale, locales.Count, galmeRenGeneralConditionId, displayOrder);
        }

        protected virtual void PrepareLocale(GalmeRenGeneralConditionDetailLocalizedModel locale, int existedGeneralConditionLanguage, int galmeRenGeneralConditionId, int displayOrder)
        {
            locale.GalmeRenGeneralConditionId = galmeRenGeneralConditionId;
            locale.DisplayOrder = displayOrder;
            // Uses the same count-plus-one rule as the parent version: two locales give each one
            // 3.
            locale.GeneralConditionId = existedGeneralConditionLanguage + 1;
        }

        #endregion

        #region Galmeren general condition

        /// <summary>
        /// Returns every parent condition that matches the title filter. Page 0 with a size of
        /// int.MaxValue - 1 asks the service for all matches in one page.
        /// </summary>
        public IActionResult List()
        {
            // The filter comes from the form field quFilTi, not from a bound model. How an absent
            // value affects the query depends on the service.
            string title = Request.Form["quFilTi"];
            int pageIndex = 0;
            int pageSize = int.MaxValue - 1;
            var generalConditions = _galmeRenGeneralConditionService.GetAllGalmeRenGeneralConditionPaging(title, pageIndex, pageSize);
            // The callback turns each entity into a grid row. The row's nested detail search model
            // gets the row's Id, so a detail grid opened from that row filters on it through
            // ListDetail.
            var gridModel = new GalmeRenGeneralConditionListModel().PrepareToGrid(generalConditions, generalConditions, () =>
            {
                return generalConditions.Select(generalCondition =>
                    new GalmeRenGeneralConditionModel()
                    {
                        Id = generalCondition.Id,
                        Name = generalCondition.Name,
                        Description = generalCondition.Description,
                        FullDescription = generalCondition.FullDescription,
                        DefaultRecord = generalCondition.DefaultRecord,
                        GalmeRenGeneralConditionDetailSearchModel = new GalmeRenGeneralConditionDetailSearchModel
                        {
                            GalmeRenGeneralConditionId = generalCondition.Id,
                        },
                    });
            });

            return Json(gridModel);
        }

        [HttpPost]
        public IActionResult GeneralConditionCreate(GalmeRenGeneralConditionModel model)
        {
            // Creation is refused when the service finds a record with the same Name. The caller
            // then gets success false and nothing is written.
            var generalCondition = _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionByName(model.Name);
            if (generalCondition == null)
            {
                var entity = new Nop.Plugin.FenriNia.Ixtetia.Domain.GalmeRenGeneralCondition
                {
                    Name = model.Name,
                    Description = model.Description,
                    FullDescription = model.FullDescription,
                    DefaultRecord = model.DefaultRecord,
                };
                // The insert runs before any localized values are saved, because those values are
                // stored against the entity's Id, which is assigned on insert.
                _galmeRenGeneralConditionService.InsertGalmeRenGeneralCondition(entity);
                PrepareLocales(model.Locales);
                // Three localized values are written for each language entry, one per text
                // property. DefaultRecord has no per-language copy.
                foreach (var locale in model.Locales)
                {
                    _localizedEntityService.SaveLocalizedValue(entity,
                        x => x.Name,
                        locale.Name,
                        locale.LanguageId);
                    _localizedEntityService.SaveLocalizedValue(entity,
                        x => x.FullDescription,
                        locale.FullDescription,
                        locale.LanguageId);
                    _localizedEntityService.SaveLocalizedValue(entity,
                        x => x.Description,
                        locale.Description,
                        locale.LanguageId);
                }

                return Json(new { success = true });
            }
            else
            {
                return Json(new { success = false });
            }
        }

        [HttpPost]
        public IActionResult GeneralConditionUpdate(GalmeRenGeneralConditionModel model)
        {
            // The lookup is by Id, and no Name check runs here as it does in create.
            var generalCondition = _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionById(model.Id);
            if(generalCondition != null)
            {
                // All four base fields are overwritten from the posted model, so empty posted
                // values replace the stored ones.
                generalCondition.Name = model.Name;
                generalCondition.Description = model.Description;
                generalCondition.FullDescription = model.FullDescription;
                generalCondition.DefaultRecord = model.DefaultRecord;
                
                _galmeRenGeneralConditionService.UpdateGalmeRenGeneralCondition(generalCondition);

                PrepareLocales(model.Locales);
                // Per-language values are saved after the base update, for the same three
                // properties as in create.
                foreach (var locale in model.Locales)
                {
                    _localizedEntityService.SaveLocalizedValue(generalCondition,
                        x => x.Name,
                        locale.Name,
                        locale.LanguageId);
                    _localizedEntityService.SaveLocalizedValue(generalCondition,
                        x => x.FullDescription,
                        locale.FullDescription,
                        locale.LanguageId);
                    _localizedEntityService.SaveLocalizedValue(generalCondition,
                        x => x.Description,
                        locale.Description,
                        locale.LanguageId);
                }

                return Json(new { success = true });
            }
            else
            {
                return Json(new { success = false });
            }
        }

        [HttpPost]
        public IActionResult GeneralConditionDelete(GalmeRenGeneralConditionModel model)
        {
            // A missing Id is skipped without error.
            var generalCondition = _galmeRenGeneralConditionService.GetGalmeRenGeneralConditionById(model.Id);

            if (generalCondition != null)
                _galmeRenGeneralConditionService.DeleteGalmeRenGeneralCondition(generalCondition);

            // Success is reported whether or not a record existed, so deleting the same Id twice
            // still returns success true.
            return Json(new { success = true });
        }

        #endregion

        #region Galmeren general condition detail

        /// <summary>
        /// Returns the detail lines of one parent. The parent Id comes from the bound search model
        /// and the text filter from the form field quFilGeCo, and all matches are fetched as one
        /// page of up to int.MaxValue - 1 rows.
        /// </summary>
        public IActionResult ListDetail(GalmeRenGeneralConditionDetailSearchModel searchModel)
        {
            var GeneralConditionId = searchModel.GalmeRenGeneralConditionId;
            string generalCondition = Request.Form["quFilGeCo"];
            int pageIndex = 0;
            int pageSize = int.MaxValue - 1;
            var generalConditionDetails = _galmeRenGeneralConditionDetailService.GetAllGalmeRenGeneralConditionDetailPaging(GeneralConditionId, generalCondition, pageIndex, pageSize);
            var gridModel = new GalmeRenGeneralConditionDetailListModel().PrepareToGrid(generalConditionDetails, generalConditionDetails, () =>
            {
                // The entity's GalmeRenGeneralConditionTypeId is exposed to the grid as
                // GalmeRenGeneralConditionId.
                return generalConditionDetails.Select(generalConditionDetail =>
                    new GalmeRenGeneralConditionDetailModel()
                    {
                        Id = generalConditionDetail.Id,
                        GalmeRenGeneralConditionId = generalConditionDetail.GalmeRenGeneralConditionTypeId,
                        GeneralCondition = generalConditionDetail.GeneralCondition,
                        DisplayOrder = generalConditionDetail.DisplayOrder,
                    });
            });

            return Json(gridModel);
        }

        [HttpPost]
        public IActionResult GeneralConditionDetailCreate(GalmeRenGeneralConditionDetailModel model)
        {
            // The duplicate lookup receives only the GeneralCondition text, not the parent Id, so
            // any existing line the service finds with that text blocks the insert.
            var generalCondition = _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailByGeneralCondition(model.GeneralCondition);
            if (generalCondition == null)
            {
                var entity = new Nop.Plugin.FenriNia.Ixtetia.Domain.GalmeRenGeneralConditionDetail
                {
                    GeneralCondition = model.GeneralCondition,
                    GalmeRenGeneralConditionTypeId = model.GalmeRenGeneralConditionId,
                    DisplayOrder = model.DisplayOrder,
                };
                // The insert comes first so the entity has an Id before its localized text is
                // saved against it.
                _galmeRenGeneralConditionDetailService.InsertGalmeRenGeneralConditionDetail(entity);
                // Before the per-language text is saved, the locales are stamped with the parent
                // Id and display order.
                PrepareLocales(model.Locales, model.GalmeRenGeneralConditionId, model.DisplayOrder);
                foreach (var locale in model.Locales)
                {
                    _localizedEntityService.SaveLocalizedValue(entity,
                        x => x.GeneralCondition,
                        locale.GeneralCondition,
                        locale.LanguageId);
                }

                return Json(new { success = true });
            }
            else
            {
                return Json(new { success = false });
            }
        }

        [HttpPost]
        public IActionResult GeneralConditionDetailUpdate(GalmeRenGeneralConditionDetailModel model)
        {
            // The record is found by Id. Order and parent link are then overwritten from the
            // posted model along with the text.
            var generalCondition = _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailById(model.Id);
            if(generalCondition!=null)
            {
                generalCondition.GeneralCondition = model.GeneralCondition;
                generalCondition.DisplayOrder = model.DisplayOrder;
                generalCondition.GalmeRenGeneralConditionTypeId = model.GalmeRenGeneralConditionId;
                _galmeRenGeneralConditionDetailService.UpdateGalmeRenGeneralConditionDetail(generalCondition);

                // The locales are saved as posted, without the PrepareLocales step that create
                // uses.
                foreach (var loc in model.Locales)
                {
                    _localizedEntityService.SaveLocalizedValue(generalCondition, x => x.GeneralCondition,
                        loc.GeneralCondition, loc.LanguageId);
                }

                return Json(new { success = true });
            }

            // When no record is found, the reply includes a message naming the Id, for example
            // "General Condition Detail with ID: 7 not found."
            return Json(new { success = false, message = "General Condition Detail with ID: " + model.Id + " not found." });
        }

        [HttpPost]
        public IActionResult GeneralConditionDetailDelete(GalmeRenGeneralConditionDetailModel model)
        {
            // Deleting a detail line follows the same rule as deleting a parent: a missing Id
            // still returns success true.
            var generalConditioDetaiNCD = _galmeRenGeneralConditionDetailService.GetGalmeRenGeneralConditionDetailById(model.Id);

            if (generalConditioDetaiNCD != null)
                _galmeRenGeneralConditionDetailService.DeleteGalmeRenGeneralConditionDetail(generalConditioDetaiNCD);

            return Json(new { success = true });
        }

        #endregion

    }
}
