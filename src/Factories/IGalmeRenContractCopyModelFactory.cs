/*
 * Declares the asynchronous contract for galmeren_contract_copy admin models: a search model, a
 * list model built from that search model, and an edit model built from one entity.
 */
using System.Linq;
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IGalmeRenContractCopyModelFactory
{
    Task<GalmeRenContractCopySearchModel> PrepareGalmeRenContractCopySearchModelAsync(GalmeRenContractCopySearchModel searchModel);

    /// <summary>
    /// Its only input is the search model, so list filters must be carried in it.
    /// </summary>
    Task<GalmeRenContractCopyListModel> PrepareGalmeRenContractCopyListModelAsync(GalmeRenContractCopySearchModel searchModel);

    /// <summary>
    /// Takes both a model and the entity; excludeProperties is optional and false unless given.
    /// </summary>
    Task<GalmeRenContractCopyModel> PrepareGalmeRenContractCopyModelAsync(GalmeRenContractCopyModel model, galmeren_contract_copy galmeRenContractCopy, bool excludeProperties = false);
}
