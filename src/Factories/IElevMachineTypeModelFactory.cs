/*
 * Declares the admin model steps for machine types. A search model is prepared and passed to the
 * list method, and an ElevMachineTypeModel is filled from an elev_machine_type entity. A product
 * picker search model of the shared AddProductSearchModel type can be prepared too.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories;

public interface IElevMachineTypeModelFactory
{
    Task<ElevMachineTypeSearchModel> PrepareElevMachineTypeSearchModelAsync(ElevMachineTypeSearchModel searchModel);

    /// <summary>
    /// Only the search step of the picker is declared here.
    /// </summary>
    Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel);

    Task<ElevMachineTypeListModel> PrepareElevMachineTypeListModelAsync(ElevMachineTypeSearchModel searchModel);

    /// <summary>
    /// excludeProperties defaults to false.
    /// </summary>
    Task<ElevMachineTypeModel> PrepareElevMachineTypeModelAsync(ElevMachineTypeModel model, elev_machine_type elevMachineType, bool excludeProperties = false);
}
