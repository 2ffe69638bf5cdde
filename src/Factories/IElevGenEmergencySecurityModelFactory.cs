/*
 * Declares the admin model steps for generic emergency security items and the products linked to
 * them. Items follow a search, list and edit sequence. The linked product list needs the
 * elev_gen_emergency_security entity. Adding products goes through dedicated
 * AddProductToElevGenEmergencySecurity search and list models, so the picker is prepared in two
 * steps before any products are chosen.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevGenEmergencySecurityModelFactory
{
    /// <summary>
    /// The prepared picker search model is the type that
    /// PrepareAddProductToElevGenEmergencySecurityListModelAsync takes.
    /// </summary>
    Task<AddProductToElevGenEmergencySecuritySearchModel> PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel);

    Task<AddProductToElevGenEmergencySecurityListModel> PrepareAddProductToElevGenEmergencySecurityListModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel);

    Task<ElevGenEmergencySecuritySearchModel> PrepareElevGenEmergencySecuritySearchModelAsync(ElevGenEmergencySecuritySearchModel searchModel);

    Task<ElevGenEmergencySecurityListModel> PrepareElevGenEmergencySecurityListModelAsync(ElevGenEmergencySecuritySearchModel searchModel);

    /// <summary>
    /// The edit model is filled from the given entity. excludeProperties defaults to false.
    /// </summary>
    Task<ElevGenEmergencySecurityModel> PrepareElevGenEmergencySecurityModelAsync(ElevGenEmergencySecurityModel model, elev_gen_emergency_security elevGenEmergencySecurity, bool excludeProperties = false);

    /// <summary>
    /// Both the search model and the owning entity are required, so the entity must be loaded
    /// before its product list can be built.
    /// </summary>
    Task<ElevGenEmergencySecurityProductListModel> PrepareElevGenEmergencySecurityProductListModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel, elev_gen_emergency_security elevGenEmergencySecurity);
}
