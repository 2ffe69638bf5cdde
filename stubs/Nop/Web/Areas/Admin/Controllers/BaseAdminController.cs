// Stand-in for the Nop platform's BaseAdminController, the base of admin-area controllers (Nop.Web).
using Microsoft.AspNetCore.Mvc;
using Nop.Web.Framework.Controllers;

namespace Nop.Web.Areas.Admin.Controllers;

/// <summary>Controllers in the "Admin" area, reached through the route Admin/{controller}/{action}/{id?}.</summary>
[Area("Admin")]
public abstract partial class BaseAdminController : BaseController
{
    /// <summary>JSON with the application's configured (System.Text.Json) serializer options.</summary>
    [NonAction]
    public override JsonResult Json(object data)
    {
        return base.Json(data);
    }
}
