/*
 * Declares the admin model-building contract for changed-parts assays. Besides the usual search,
 * list and edit models for elev_changed_parts_assay and a detail list tied to a parent assay, it
 * has a search and list pair for adding products to an assay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevChangedPartsAssayModelFactory
    {
        /// <summary>
        /// The add-product pair works like the main pair: the list method takes the same search
        /// model type that the search method prepares.
        /// </summary>
        Task<AddProductToElevChangedPartsAssaySearchModel> PrepareAddProductToElevChangedPartsAssaySearchModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel);

        Task<AddProductToElevChangedPartsAssayListModel> PrepareAddProductToElevChangedPartsAssayListModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel);

        Task<ElevChangedPartsAssaySearchModel> PrepareElevChangedPartsAssaySearchModelAsync(ElevChangedPartsAssaySearchModel searchModel);

        Task<ElevChangedPartsAssayListModel> PrepareElevChangedPartsAssayListModelAsync(ElevChangedPartsAssaySearchModel searchModel);

        Task<ElevChangedPartsAssayModel> PrepareElevChangedPartsAssayModelAsync(ElevChangedPartsAssayModel model, elev_changed_parts_assay elevChangedPartsAssay, bool excludeProperties = false);

        Task<ElevChangedPartsAssayDetailListModel> PrepareElevChangedPartsAssayDetailListModelAsync(ElevChangedPartsAssayDetailSearchModel searchModel, elev_changed_parts_assay elevChangedPartsAssay);
    }
}
