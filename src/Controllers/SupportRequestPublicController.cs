using Nop.Web.Framework.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    /// <summary>
    /// The customer's support request pages, which the route provider maps and the page-view
    /// cookie filter counts.
    /// </summary>
    public class SupportRequestPublicController : BaseController
    {
    }
}
