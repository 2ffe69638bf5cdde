/*
 * Declares two empty paged list records for admin grids, with items typed as ElevGenCabinModel and
 * ElevGenCabinProductModel respectively.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using System.Text.Json.Serialization;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevGenCabinListModel : BasePagedListModel<ElevGenCabinModel>
    {
    }

    /// <summary>
    /// Like the cabin list, this adds nothing to BasePagedListModel.
    /// </summary>
    public record ElevGenCabinProductListModel : BasePagedListModel<ElevGenCabinProductModel>
    {
    }
}
