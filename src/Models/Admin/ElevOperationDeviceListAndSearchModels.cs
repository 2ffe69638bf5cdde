using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevOperationDeviceListModel : BasePagedListModel<ElevOperationDeviceModel>
    {
    }

    public partial record ElevOperationDeviceSearchModel : BaseSearchModel
    {
    }
}
