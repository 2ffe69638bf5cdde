/*
 * Declares the admin model steps for door types, including the products attached to each type. The
 * door type search, list and edit methods form one sequence. The product list of a door type needs
 * the elev_door_type itself. A separate pair of methods prepares the search and list for picking
 * products to add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevDoorTypeModelFactory
    {
        Task<ElevDoorTypeSearchModel> PrepareElevDoorTypeSearchModelAsync(ElevDoorTypeSearchModel searchModel);

        Task<ElevDoorTypeListModel> PrepareElevDoorTypeListModelAsync(ElevDoorTypeSearchModel searchModel);

        Task<ElevDoorTypeModel> PrepareElevDoorTypeModelAsync(ElevDoorTypeModel model, elev_door_type elevDoorType, bool excludeProperties = false);

        /// <summary>
        /// The door type entity is required next to the search model, so the list always relates to
        /// one given door type.
        /// </summary>
        Task<ElevDoorTypeProductListModel> PrepareElevDoorTypeProductListModelAsync(ElevDoorTypeProductSearchModel searchModel, elev_door_type elevDoorType);

        /// <summary>
        /// These two picker methods use the shared AddProductSearchModel and AddProductListModel
        /// types. The search step's output is the list step's input.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductToElevDoorTypeSearchModelAsync(AddProductSearchModel searchModel);

        Task<AddProductListModel> PrepareAddProductToElevDoorTypeListModelAsync(AddProductSearchModel searchModel);
    }
}
