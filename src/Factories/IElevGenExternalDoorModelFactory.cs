/*
 * Declares the admin model steps for generic external doors. A search model is prepared and passed
 * to the list method, and an ElevGenExternalDoorModel is filled from an elev_gen_external_door
 * entity. A product picker search model is prepared through the shared AddProductSearchModel type.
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
    public interface IElevGenExternalDoorModelFactory
    {
        Task<ElevGenExternalDoorSearchModel> PrepareElevGenExternalDoorSearchModelAsync(ElevGenExternalDoorSearchModel searchModel);

        /// <summary>
        /// Only the search step of the product picker is declared here.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        Task<ElevGenExternalDoorListModel> PrepareElevGenExternalDoorListModelAsync(ElevGenExternalDoorSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false when omitted.
        /// </summary>
        Task<ElevGenExternalDoorModel> PrepareElevGenExternalDoorModelAsync(ElevGenExternalDoorModel model, elev_gen_external_door elevGenExternalDoor, bool excludeProperties = false);
    }
}
