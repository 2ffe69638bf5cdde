// Stand-in for the Nop platform's BaseController, the base of the platform's and plug-ins' controllers (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Localization;

namespace Nop.Web.Framework.Controllers;

public abstract partial class BaseController : Controller
{
    /// <summary>Where an access denial sends the browser; the current URL goes along as pageUrl.</summary>
    public const string AccessDeniedPath = "/Admin/Security/AccessDenied";

    /// <summary>Redirects to the access-denied page with the current URL as pageUrl.</summary>
    protected virtual IActionResult AccessDeniedView()
    {
        var pageUrl = $"{Request.PathBase}{Request.Path}{Request.QueryString}";
        return Redirect($"{Request.PathBase}{AccessDeniedPath}?pageUrl={Uri.EscapeDataString(pageUrl)}");
    }

    /// <summary>The access denial as JSON for a grid: <c>{ "error": "..." }</c>.</summary>
    protected async Task<JsonResult> AccessDeniedDataTablesJson()
    {
        var localizationService = HttpContext?.RequestServices.GetService<ILocalizationService>();
        var message = localizationService != null
            ? await localizationService.GetResourceAsync("Admin.AccessDenied.Description")
            : "Admin.AccessDenied.Description";
        return ErrorJson(message);
    }

    /// <summary>An error as JSON: <c>{ "error": "..." }</c>.</summary>
    protected JsonResult ErrorJson(object error)
    {
        return Json(new { error });
    }
}
