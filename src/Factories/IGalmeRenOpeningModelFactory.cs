/*
 * Declares the asynchronous contract for galmeren_opening admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenOpeningModelFactory
    {
        Task<GalmeRenOpeningSearchModel> PrepareGalmeRenOpeningSearchModelAsync(GalmeRenOpeningSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so list filters must travel in it.
        /// </summary>
        Task<GalmeRenOpeningListModel> PrepareGalmeRenOpeningListModelAsync(GalmeRenOpeningSearchModel searchModel);

        /// <summary>
        /// Takes both a model and the entity; excludeProperties is optional and false unless given.
        /// </summary>
        Task<GalmeRenOpeningModel> PrepareGalmeRenOpeningModelAsync(GalmeRenOpeningModel model, galmeren_opening galmeRenOpening, bool excludeProperties = false);
    }
}
