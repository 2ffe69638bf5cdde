/*
 * Declares the asynchronous contract for galmeren_introduction admin models: a search model, a
 * list model built from that search model, and an edit model built from one entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenIntroDuctionModelFactory
    {
        Task<GalmeRenIntroDuctionSearchModel> PrepareGalmeRenIntroDuctionSearchModelAsync(GalmeRenIntroDuctionSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so all list filters must be carried in it.
        /// </summary>
        Task<GalmeRenIntroDuctionListModel> PrepareGalmeRenIntroDuctionListModelAsync(GalmeRenIntroDuctionSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and is false unless the
        /// caller passes it.
        /// </summary>
        Task<GalmeRenIntroDuctionModel> PrepareGalmeRenIntroDuctionModelAsync(GalmeRenIntroDuctionModel model, galmeren_introduction galmeRenIntroDuction, bool excludeProperties = false);
    }
}
