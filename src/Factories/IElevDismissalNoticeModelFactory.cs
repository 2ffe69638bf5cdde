/*
 * Declares the admin model steps for dismissal notices and for the product picker used with them.
 * Notices follow a search, list and edit sequence. The detail rows of a notice are listed from a
 * detail search model together with the owning elev_dismissal_notice, so that notice must be
 * loaded first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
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
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Common;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevDismissalNoticeModelFactory
    {
        /// <summary>
        /// The product picker uses the shared AddProductSearchModel and AddProductListModel types.
        /// The search step returns the same type that the list step below takes.
        /// </summary>
        Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

        Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel);

        Task<ElevDismissalNoticeSearchModel> PrepareElevDismissalNoticeSearchModelAsync(ElevDismissalNoticeSearchModel searchModel);

        Task<ElevDismissalNoticeListModel> PrepareElevDismissalNoticeListModelAsync(ElevDismissalNoticeSearchModel searchModel);

        Task<ElevDismissalNoticeModel> PrepareElevDismissalNoticeModelAsync(ElevDismissalNoticeModel model, elev_dismissal_notice elevDismissalNotice, bool excludeProperties = false);

        /// <summary>
        /// Besides the search model, this method needs the parent notice entity whose detail lines
        /// are being listed.
        /// </summary>
        Task<ElevDismissalNoticeDetailListModel> PrepareElevDismissalNoticeDetailListModelAsync(ElevDismissalNoticeDetailSearchModel searchModel, elev_dismissal_notice elevDismissalNotice);
    }
}
