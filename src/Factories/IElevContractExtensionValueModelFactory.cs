/*
 * Declares how admin view models are built for contract extension values and for their
 * installments. Search, list and edit models for values follow the same three-step shape. Every
 * installment method also takes the owning elev_contractextension_value, so a caller has to load
 * that parent record before preparing installment rows or a single installment.
 */
using System;
using System.Linq;
using Nop.Core;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevContractExtensionValueModelFactory
    {
        Task<ElevContractExtensionValueSearchModel> PrepareElevContractExtensionValueSearchModelAsync(ElevContractExtensionValueSearchModel searchModel);

        Task<ElevContractExtensionValueListModel> PrepareElevContractExtensionValueListModelAsync(ElevContractExtensionValueSearchModel searchModel);

        Task<ElevContractExtensionValueModel> PrepareElevContractExtensionValueModelAsync(ElevContractExtensionValueModel model, elev_contractextension_value elevContractExtensionValue, bool excludeProperties = false);

        /// <summary>
        /// Unlike the value list method, this one takes the parent value entity as well as the
        /// installments search model.
        /// </summary>
        Task<ElevContractExtensionValueInstallmentsListModel> PrepareElevContractExtensionValueInstallmentsListModelAsync(ElevContractExtensionValueInstallmentsSearchModel searchModel, elev_contractextension_value elevContractExtensionValue);

        /// <summary>
        /// The arguments come in a fixed order: the model to fill, the parent value, then the
        /// installment entity. excludeProperties is false when omitted.
        /// </summary>
        Task<ElevContractExtensionValueInstallmentsModel> PrepareElevContractExtensionValueInstallmentsModelAsync(ElevContractExtensionValueInstallmentsModel model, elev_contractextension_value elevContractExtensionValue, elev_contractextension_value_installments elevContractExtensionValueInstallments, bool excludeProperties = false);
    }
}
