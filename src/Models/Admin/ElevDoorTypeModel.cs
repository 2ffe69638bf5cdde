/*
 * Describes a door type for admin editing: its default name and full description, one localized
 * entry per language in Locales, and a nested ElevDoorTypeProductSearchModel, which adds an
 * ElevDoorTypeId to the base paging fields. The constructor creates the locale list empty and
 * builds the nested search model, so both start non-null before any code fills them or a view
 * reads them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Nop.Web.Framework.Models;
using FluentValidation;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Services.Localization;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevDoorTypeModel : BaseNopEntityModel, ILocalizedModel<ElevDoorTypeLocalizedModel>
    {
        #region Ctor

        public ElevDoorTypeModel()
        {
            Locales = new List<ElevDoorTypeLocalizedModel>();
            ElevDoorTypeProductSearchModel = new ElevDoorTypeProductSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Description")]
        public string FullDescription { get; set; }

        public IList<ElevDoorTypeLocalizedModel> Locales { get; set; }

        public ElevDoorTypeProductSearchModel ElevDoorTypeProductSearchModel { get; set; }
        #endregion
    }
}
