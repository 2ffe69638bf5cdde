/*
 * Declares the admin model-building contract for additional-work records and their detail lines.
 * For the records it covers a search model, a list model built from that search, and a single edit
 * model built from an entity. For details, the list and edit methods take the parent
 * elev_additional_work alongside the detail inputs.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevAdditionalWorkModelFactory
{
    Task<ElevAdditionalWorkSearchModel> PrepareElevAdditionalWorkSearchModelAsync(ElevAdditionalWorkSearchModel searchModel);

    Task<ElevAdditionalWorkListModel> PrepareElevAdditionalWorkListModelAsync(ElevAdditionalWorkSearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and is false unless the caller passes it.
    /// </summary>
    Task<ElevAdditionalWorkModel> PrepareElevAdditionalWorkModelAsync(ElevAdditionalWorkModel model, elev_additional_work elevAdditionalWork, bool excludeProperties = false);

    Task<ElevAdditionalWorkDetailListModel> PrepareElevAdditionalWorkDetailListModelAsync(ElevAdditionalWorkDetailSearchModel searchModel, elev_additional_work elevAdditionalWork);

    Task<ElevAdditionalWorkDetailModel> PrepareElevAdditionalWorkDetailModelAsync(ElevAdditionalWorkDetailModel model, elev_additional_work elevAdditionalWork, elev_additionalwork_detail elevAdditionalWorkDetail, bool excludeProperties = false);
}
