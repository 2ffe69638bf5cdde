/*
 * Declares the admin model steps for material requests and the products requested in them.
 * Requests follow a search, list and edit sequence. A request's detail list needs the
 * elev_material_request entity next to its search model. A shared AddProductSearchModel and
 * AddProductListModel pair prepares the picker used to add products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Common;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Helpers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevMaterialRequestModelFactory
    {
        /// <summary>
        /// The picker search step returns the type that PrepareAddProductListModelAsync takes.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);

        Task<ElevMaterialRequestSearchModel> PrepareElevMaterialRequestSearchModelAsync(ElevMaterialRequestSearchModel searchModel);

        Task<ElevMaterialRequestListModel> PrepareElevMaterialRequestListModelAsync(ElevMaterialRequestSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false when omitted.
        /// </summary>
        Task<ElevMaterialRequestModel> PrepareElevMaterialRequestModelAsync(ElevMaterialRequestModel model, elev_material_request elevMaterialRequest, bool excludeProperties = false);

        /// <summary>
        /// The request entity is required, so it must be loaded before its detail rows can be
        /// listed.
        /// </summary>
        Task<ElevMaterialRequestDetailListModel> PrepareElevMaterialRequestDetailListModelAsync(ElevMaterialRequestDetailSearchModel searchModel, elev_material_request elevMaterialRequest);
    }
}
