/*
 * Declares the asynchronous contract for galmeren_warrenty admin models: a search model, a list
 * model built from that search model, and an edit model built from one entity.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IGalmeRenWarrentyModelFactory
{
    Task<GalmeRenWarrentySearchModel> PrepareGalmeRenWarrentySearchModelAsync(GalmeRenWarrentySearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must travel in it.
    /// </summary>
    Task<GalmeRenWarrentyListModel> PrepareGalmeRenWarrentyListModelAsync(GalmeRenWarrentySearchModel searchModel);

    /// <summary>
    /// excludeProperties is optional and false unless the caller passes it.
    /// </summary>
    Task<GalmeRenWarrentyModel> PrepareGalmeRenWarrentyModelAsync(GalmeRenWarrentyModel model, galmeren_warrenty galmeRenWarrenty, bool excludeProperties = false);
}
