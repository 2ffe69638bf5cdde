/*
 * Declares the awaited steps that build admin view models for contract extensions. There are
 * three: a search model, a list model built from that same search model, and an edit model filled
 * from an elev_contract_extension entity.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevContractExtensionModelFactory
{
    Task<ElevContractExtensionSearchModel> PrepareElevContractExtensionSearchModelAsync(ElevContractExtensionSearchModel searchModel);

    Task<ElevContractExtensionListModel> PrepareElevContractExtensionListModelAsync(ElevContractExtensionSearchModel searchModel);

    /// <summary>
    /// The entity travels next to the model it fills. excludeProperties is optional and is false
    /// when a caller leaves it out.
    /// </summary>
    Task<ElevContractExtensionModel> PrepareElevContractExtensionModelAsync(ElevContractExtensionModel model, elev_contract_extension elevContractExtension, bool excludeProperties = false);
}
