/*
 * Declares how admin bank models are built: a search model, a list model from that search, and an
 * edit model filled from an elev_bank entity, with an optional excludeProperties flag that is
 * false unless passed.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevBankModelFactory
{
    Task<ElevBankSearchModel> PrepareElevBankSearchModelAsync(ElevBankSearchModel searchModel);

    Task<ElevBankListModel> PrepareElevBankListModelAsync(ElevBankSearchModel searchModel);

    Task<ElevBankModel> PrepareElevBankModelAsync(ElevBankModel model, elev_bank elevBank, bool excludeProperties = false);
}
