/*
 * Declares the admin model steps for generic internal plates. A search model is prepared and then
 * consumed by the list method. An ElevGenInternalPlateModel is filled from an
 * elev_gen_internal_plate entity, and a product picker search model can be prepared through the
 * shared AddProductSearchModel.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevGenInternalPlateModelFactory
    {
        Task<ElevGenInternalPlateSearchModel> PrepareElevGenInternalPlateSearchModelAsync(ElevGenInternalPlateSearchModel searchModel);

        Task<ElevGenInternalPlateListModel> PrepareElevGenInternalPlateListModelAsync(ElevGenInternalPlateSearchModel searchModel);

        /// <summary>
        /// Only the search step of the product picker is declared in this interface.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        /// <summary>
        /// The entity type is written with the Domain prefix. excludeProperties defaults to false.
        /// </summary>
        Task<ElevGenInternalPlateModel> PrepareElevGenInternalPlateModelAsync(ElevGenInternalPlateModel model, Domain.elev_gen_internal_plate elevGenInternalPlate, bool excludeProperties = false);
    }
}
