/*
 * Declares the admin model steps for generic cabins and their products. Cabins follow a search,
 * list and edit sequence. A cabin's product list takes the elev_gen_cabin entity as well as a
 * search model. Picking products to add goes through AddProductToElevGenCabin search and list
 * models, which are this interface's own picker types and not the shared AddProduct ones.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Web.Areas.Admin.Factories;
using System;
using System.Threading.Tasks;
using System.Linq;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core.Domain.Catalog;
using System.Collections.Generic;
using Nop.Core;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevGenCabinModelFactory
    {
        /// <summary>
        /// The prepared picker search model is the input the list method below expects.
        /// </summary>
        Task<AddProductToElevGenCabinSearchModel> PrepareAddProductToElevGenCabinSearchModelAsync(AddProductToElevGenCabinSearchModel searchModel);

        Task<AddProductToElevGenCabinListModel> PrepareAddProductToElevGenCabinListModelAsync(AddProductToElevGenCabinSearchModel searchModel);

        Task<ElevGenCabinSearchModel> PrepareElevGenCabinSearchModelAsync(ElevGenCabinSearchModel searchModel);

        Task<ElevGenCabinListModel> PrepareElevGenCabinListModelAsync(ElevGenCabinSearchModel searchModel);

        Task<ElevGenCabinModel> PrepareElevGenCabinModelAsync(ElevGenCabinModel model, elev_gen_cabin elevGenCabin, bool excludeProperties = false);

        /// <summary>
        /// The cabin entity is a required second argument, so its record must be loaded before the
        /// product list can be prepared.
        /// </summary>
        Task<ElevGenCabinProductListModel> PrepareElevGenCabinProductListModelAsync(ElevGenCabinProductSearchModel searchModel, elev_gen_cabin elevGenCabin);
    }
}
