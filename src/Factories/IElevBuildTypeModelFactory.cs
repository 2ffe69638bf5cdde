/*
 * Declares how admin build-type models are built: a search model, a list model produced from that
 * same search model, and an edit model prepared from a given model and elev_build_type entity,
 * with excludeProperties false unless passed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Html;
using Nop.Services.Common;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevBuildTypeModelFactory
    {
        Task<ElevBuildTypeSearchModel> PrepareElevBuildTypeSearchModelAsync(ElevBuildTypeSearchModel searchModel);

        Task<ElevBuildTypeListModel> PrepareElevBuildTypeListModelAsync(ElevBuildTypeSearchModel searchModel);

        Task<ElevBuildTypeModel> PrepareElevBuildTypeModelAsync(ElevBuildTypeModel model, elev_build_type elevBuildType, bool excludeProperties = false);
    }
}
