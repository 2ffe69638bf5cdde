/*
 * Declares the admin model steps for corporations: preparing an ElevCorporationSearchModel,
 * turning that search model into a list model, and filling an ElevCorporationModel from an
 * elev_corporation entity. Each method returns a Task, so the result can only be used once it has
 * been awaited.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Nop.Core;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Html;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Factories
{
    public interface IElevCorporationModelFactory
    {
        Task<ElevCorporationSearchModel> PrepareElevCorporationSearchModelAsync(ElevCorporationSearchModel searchModel);

        Task<ElevCorporationListModel> PrepareElevCorporationListModelAsync(ElevCorporationSearchModel searchModel);

        /// <summary>
        /// The model and the entity are separate arguments. excludeProperties defaults to false
        /// when a caller passes only the first two.
        /// </summary>
        Task<ElevCorporationModel> PrepareElevCorporationModelAsync(ElevCorporationModel model, elev_corporation elevCorporation, bool excludeProperties = false);
    }
}
