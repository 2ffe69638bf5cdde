/*
 * Declares the asynchronous contract for stop reason admin models: a search model, a list model
 * built from that search model, and an edit model built from one elev_stop_reason entity.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevStopResonModelFactory
{
    Task<ElevStopResonSearchModel> PrepareElevStopResonSearchModelAsync(ElevStopResonSearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so all list filters must be carried in it.
    /// </summary>
    Task<ElevStopResonListModel> PrepareElevStopResonListModelAsync(ElevStopResonSearchModel searchModel);

    /// <summary>
    /// The model types use the ElevStopReson spelling while the entity type is elev_stop_reason, so
    /// searches for one name will not find the other; excludeProperties is optional and false
    /// unless given.
    /// </summary>
    Task<ElevStopResonModel> PrepareElevStopResonModelAsync(ElevStopResonModel model, elev_stop_reason elevStopReson, bool excludeProperties = false);
}
