/*
 * Declares the admin model steps for generic external plates. The search model prepared first is
 * the same type the list method takes, and an ElevGenExternalPlateModel is filled from an
 * elev_gen_external_plate entity. A product picker search model is prepared as well.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevGenExternalPlateModelFactory
    {
        Task<ElevGenExternalPlateSearchModel> PrepareElevGenExternalPlateSearchModelAsync(ElevGenExternalPlateSearchModel searchModel);

        /// <summary>
        /// The picker uses the shared AddProductSearchModel. Only its search step is part of this
        /// interface.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        Task<ElevGenExternalPlateListModel> PrepareElevGenExternalPlateListModelAsync(ElevGenExternalPlateSearchModel searchModel);

        /// <summary>
        /// excludeProperties defaults to false.
        /// </summary>
        Task<ElevGenExternalPlateModel> PrepareElevGenExternalPlateModelAsync(ElevGenExternalPlateModel model, elev_gen_external_plate elevGenExternalPlate, bool excludeProperties = false);
    }
}
