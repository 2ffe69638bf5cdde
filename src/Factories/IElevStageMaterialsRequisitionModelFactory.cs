/*
 * Declares the asynchronous contract for two groups of admin models. One group is a product
 * picker: an AddProductSearchModel and the AddProductListModel built from it. The other covers
 * elev_stage_materials_requisition records: a search model, a list model built from it, an edit
 * model built from one entity, and a detail list that also takes its parent requisition.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevStageMaterialsRequisitionModelFactory
    {
        /// <summary>
        /// Returns the same AddProductSearchModel type it receives, which is then the input to the
        /// next method.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// Builds the product list from the search model alone, so no requisition is involved in
        /// picking products here.
        /// </summary>
        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);

        Task<ElevStageMaterialsRequisitionSearchModel> PrepareElevStageMaterialsRequisitionSearchModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so every filter for the requisition list must be
        /// carried in it.
        /// </summary>
        Task<ElevStageMaterialsRequisitionListModel> PrepareElevStageMaterialsRequisitionListModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false unless given.
        /// </summary>
        Task<ElevStageMaterialsRequisitionModel> PrepareElevStageMaterialsRequisitionModelAsync(ElevStageMaterialsRequisitionModel model, elev_stage_materials_requisition elevStageMaterialsRequisition, bool excludeProperties = false);

        /// <summary>
        /// Takes the parent requisition next to the detail search model, so the detail rows can be
        /// tied to that one requisition.
        /// </summary>
        Task<ElevStageMaterialsRequisitionDetailListModel> PrepareElevStageMaterialsRequisitionDetailListModelAsync(ElevStageMaterialsRequisitionDetailSearchModel searchModel, elev_stage_materials_requisition elevStageMaterialsRequisition);
    }
}
