/*
 * Declares the three awaited steps that build admin view models for finishings. A search model is
 * prepared, then passed to the list method, and an ElevFinishingModel is filled from an
 * elev_finishing entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Services.Html;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevFinishingModelFactory
    {
        Task<ElevFinishingSearchModel> PrepareElevFinishingSearchModelAsync(ElevFinishingSearchModel searchModel);

        Task<ElevFinishingListModel> PrepareElevFinishingListModelAsync(ElevFinishingSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false when omitted.
        /// </summary>
        Task<ElevFinishingModel> PrepareElevFinishingModelAsync(ElevFinishingModel model, elev_finishing elevFinishing, bool excludeProperties = false);
    }
}
