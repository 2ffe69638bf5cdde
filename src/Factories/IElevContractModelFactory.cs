/*
 * Declares the three awaited steps that produce admin view models for contracts. They prepare the
 * search model, build the list model from that search model, and fill an ElevContractModel from an
 * elev_contract entity. The first method returns the same type that the second one takes, so a
 * caller can pass the prepared search model straight into the list call.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Core.Domain.Catalog;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevContractModelFactory
    {
        Task<ElevContractSearchModel> PrepareElevContractSearchModelAsync(ElevContractSearchModel searchModel);

        Task<ElevContractListModel> PrepareElevContractListModelAsync(ElevContractSearchModel searchModel);

        /// <summary>
        /// The record to show is passed as an elev_contract next to the model. excludeProperties is
        /// optional and defaults to false.
        /// </summary>
        Task<ElevContractModel> PrepareElevContractModelAsync(ElevContractModel model, elev_contract elevContract, bool excludeProperties = false);
    }
}
