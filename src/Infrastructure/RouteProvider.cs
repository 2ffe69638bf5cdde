/*
 * Maps five named controller routes for the plugin's customer support request pages and its quote
 * and contract print pages, each template prefixed with the language pattern from the base route
 * provider.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Nop.Plugin.FenriNia.Ixtetia;
using Nop.Web.Framework.Mvc.Routing;
using Nop.Web.Infrastructure;
using Microsoft.AspNetCore.Http;

namespace Nop.Plugin.FenriNia.Ixtetia.Infrastructure
{
    /// <summary>
    /// Represents plugin route provider
    /// </summary>
    public class RouteProvider : BaseRouteProvider, IRouteProvider
    {
        /// <summary>
        /// Register routes
        /// </summary>
        /// <param name="endpointRouteBuilder">Route builder</param>
        public void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder)
        {
            // Computed once and prefixed to every template below, so all five routes share the
            // same language segment handling.
            string langugageRoute = GetLanguageRoutePattern();
            // Registering under the IxtetiaDefaults name lets other code build this URL by route
            // name.
            endpointRouteBuilder.MapControllerRoute(
                IxtetiaDefaults.CustomerSupportRequestsRoute,
                $"{langugageRoute}/customer/supportrequests",
                new { controller = "SupportRequestPublic", action = "CustomerSupportRequests" });

            endpointRouteBuilder.MapControllerRoute(
                IxtetiaDefaults.CustomerSupportRequestsCreateRoute,
                $"{langugageRoute}/customer/supportrequests/createSupport",
                new { controller = "SupportRequestPublic", action = "CreateSupportRequest" });

            // Doubled braces escape the interpolation, leaving the constraint {id:min(0)}: view/12
            // binds id 12, while view/-1 does not match.
            endpointRouteBuilder.MapControllerRoute(
                IxtetiaDefaults.CustomerSupportRequestsViewRoute,
                $"{langugageRoute}/customer/supportrequests/view/{{id:min(0)}}",
                new { controller = "SupportRequestPublic", action = "EditSupportRequest" });

            // Admin print pages still carry the language prefix and go to the elev_quote
            // controller with the same non-negative id rule.
            endpointRouteBuilder.MapControllerRoute(
               IxtetiaDefaults.PrintQuoteViewRoute,
               $"{langugageRoute}/Admin/ElevQuote/PrintQuote/{{id:min(0)}}",
               new { controller = "elev_quote", action = "PrintQuote" });

            endpointRouteBuilder.MapControllerRoute(
               IxtetiaDefaults.PrintContractViewRoute,
               $"{langugageRoute}/Admin/ElevContract/PrintContract/{{id:min(0)}}",
               new { controller = "elev_contract", action = "PrintContract" });
        }

        /// <summary>
        /// Gets a priority of route provider
        /// </summary>
        public int Priority => 0;
    }
}
