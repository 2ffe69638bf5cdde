/*
 * Declares the asynchronous contract for the admin models of elev_quote records: a search model, a
 * list model built from it, an edit model built from one entity, and a CustomerMiniModel built
 * from the same kind of entity.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Stores;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Stores;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevQuoteModelFactory
    {
        Task<ElevQuoteSearchModel> PrepareElevQuoteSearchModelAsync(ElevQuoteSearchModel searchModel);

        /// <summary>
        /// Its only input is the search model, so every filter the list honours must travel in that
        /// object.
        /// </summary>
        Task<ElevQuoteListModel> PrepareElevQuoteListModelAsync(ElevQuoteSearchModel searchModel);

        /// <summary>
        /// excludeProperties is optional and is false unless given.
        /// </summary>
        Task<ElevQuoteModel> PrepareElevQuoteModelAsync(ElevQuoteModel model, elev_quote elevQuote, bool excludeProperties = false);

        /// <summary>
        /// Takes an elev_quote rather than a customer entity, so the customer model is built
        /// starting from the quote; excludeProperties is optional and false unless given.
        /// </summary>
        Task<CustomerMiniModel> PrepareCustomerMiniModelAsync(CustomerMiniModel model, elev_quote elevQuote, bool excludeProperties = false);
    }
}
