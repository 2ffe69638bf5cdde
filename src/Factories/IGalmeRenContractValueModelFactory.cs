/*
 * Declares the asynchronous contract for galmeren_contract_value admin models: a search model, a
 * list built from it, and an edit model built from one entity. For the value details it has a
 * detail search model, two detail lists and a detail edit model. Both detail lists return the same
 * list type: one takes only the detail search model, the other also takes the parent contract
 * value.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Core.Domain.Catalog;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IGalmeRenContractValueModelFactory
    {
        /// <summary>
        /// Prepares the detail search model that both detail list methods take as input.
        /// </summary>
        Task<GalmeRenContractValueDetailSearchModel> PrepareGalmeRenContractValueDetailSearchModelAsync(GalmeRenContractValueDetailSearchModel searchModel);

        /// <summary>
        /// Its only input is the contract value search model, so list filters must travel in it.
        /// </summary>
        Task<GalmeRenContractValueListModel> PrepareGalmeRenContractValueListModelAsync(GalmeRenContractValueSearchModel searchModel);

        Task<GalmeRenContractValueSearchModel> PrepareGalmeRenContractValueSearchModelAsync(GalmeRenContractValueSearchModel searchModel);

        /// <summary>
        /// Returns the same detail list type as the method below but gets no parent contract value,
        /// so anything that narrows these payment rows must come from the detail search model.
        /// </summary>
        Task<GalmeRenContractValueDetailListModel> PrepareGalmeRenContractValueDetailPaymentsListModelAsync(GalmeRenContractValueDetailSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and false unless given.
        /// </summary>
        Task<GalmeRenContractValueModel> PrepareGalmeRenContractValueModelAsync(GalmeRenContractValueModel model, galmeren_contract_value galmeRenContractValue, bool excludeProperties = false);

        /// <summary>
        /// Takes the parent contract value next to the detail search model, so the detail rows can
        /// be tied to that one value.
        /// </summary>
        Task<GalmeRenContractValueDetailListModel> PrepareGalmeRenContractValueDetailListModelAsync(GalmeRenContractValueDetailSearchModel searchModel, galmeren_contract_value galmeRenContractValue);

        /// <summary>
        /// Needs the parent contract value and the detail entity together; excludeProperties is
        /// optional and false unless given.
        /// </summary>
        Task<GalmeRenContractValueDetailModel> PrepareGalmeRenContractValueDetailModelAsync(GalmeRenContractValueDetailModel model, galmeren_contract_value galmeRenContractValue, galmeren_contract_value_detail galmeRenContractValueDetail, bool excludeProperties = false);
    }
}
