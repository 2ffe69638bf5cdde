/*
 * Declares the asynchronous contract for galmeren_supply admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenSupplyModelFactory
    {
        Task<GalmeRenSupplySearchModel> PrepareGalmeRenSupplySearchModelAsync(GalmeRenSupplySearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so list filters must be carried in it.
        /// </summary>
        Task<GalmeRenSupplyListModel> PrepareGalmeRenSupplyListModelAsync(GalmeRenSupplySearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and false unless given.
        /// </summary>
        Task<GalmeRenSupplyModel> PrepareGalmeRenSupplyModelAsync(GalmeRenSupplyModel model, galmeren_supply galmeRenSupply, bool excludeProperties = false);
    }
}
