/*
 * Declares an empty search model for the admin area. It adds no members of its own, so every
 * criterion it carries comes from BaseSearchModel.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using System.Text.Json.Serialization;
using Nop.Services.Catalog;
using Nop.Services.Plugins;
using Nop.Core.Domain.Media;
using Nop.Web.Framework.Controllers;
using static Nop.Plugin.FenriNia.Ixtetia.Controllers.IxtetiaController;
using static Nop.Plugin.FenriNia.Ixtetia.Models.Admin.ElevGenStateModel;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    /// <summary>
    /// As a record, two instances compare equal when their inherited member values match.
    /// </summary>
    public record ElevFinishingSearchModel : BaseSearchModel
    {
    }
}
