/*
 * Declares the admin model steps for generic guides and hooks and their products. Records follow a
 * search, list and edit sequence. The product list of one record needs its elev_gen_guids_and_hook
 * entity. A dedicated AddProductToElevGenGuidsAndHook search and list pair prepares the picker for
 * adding products, and the prepared picker search model is what the picker list step consumes.
 */
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevGenGuidsAndHookModelFactory
    {
        Task<AddProductToElevGenGuidsAndHookSearchModel> PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel);

        Task<AddProductToElevGenGuidsAndHookListModel> PrepareAddProductToElevGenGuidsAndHookListModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel);

        /// <summary>
        /// The domain type is written with the Domain namespace prefix. The entity is a required
        /// second argument, so the record must be loaded before its product list is prepared.
        /// </summary>
        Task<ElevGenGuidsAndHookProductListModel> PrepareElevGenGuidsAndHookProductListModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel, Domain.elev_gen_guids_and_hook elevGenGuidsAndHook);

        Task<ElevGenGuidsAndHookSearchModel> PrepareElevGenGuidsAndHookSearchModelAsync(ElevGenGuidsAndHookSearchModel searchModel);

        /// <summary>
        /// Takes the search model returned by PrepareElevGenGuidsAndHookSearchModelAsync.
        /// </summary>
        Task<ElevGenGuidsAndHookListModel> PrepareElevGenGuidsAndHookListModelAsync(ElevGenGuidsAndHookSearchModel searchModel);

        /// <summary>
        /// The edit model is filled from the given entity. excludeProperties is false when omitted.
        /// </summary>
        Task<ElevGenGuidsAndHookModel> PrepareElevGenGuidsAndHookModelAsync(ElevGenGuidsAndHookModel model, Domain.elev_gen_guids_and_hook elevGenGuidsAndHook, bool excludeProperties = false);
    }
}
