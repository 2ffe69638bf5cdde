/*
 * Counts how often a visitor reaches SupportRequestPublicController actions by keeping a number in
 * a cookie. The attribute derives from TypeFilterAttribute, so each use creates the inner filter
 * through dependency injection and passes it IWebHelper. Before each action the filter reads the
 * current count, increments it and writes it back, then lets the pipeline continue. Actions of any
 * other controller pass through with no cookie change.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Nop.Core;
using Nop.Core.Http;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Filters
{
    /// <summary>
    /// Represents a filter attribute that counts support request page views in a cookie
    /// </summary>
    public sealed class SetSupportRequestCookieAttribute : TypeFilterAttribute
    {
        public SetSupportRequestCookieAttribute() : base(typeof(SetSupportRequestCookieAttribute.SetSupportRequestCookieFilter))
        {
        }

        private class SetSupportRequestCookieFilter : IAsyncActionFilter
        {
            private readonly IWebHelper _webHelper;

            public SetSupportRequestCookieFilter(IWebHelper webHelper)
            {
                _webHelper = webHelper;
            }

            #region Methods

            /// <summary>
            /// Runs synchronously despite its name. It returns early without touching cookies when
            /// there is no request or the controller is of another type.
            /// </summary>
            private void SetSupportRequestCookieAsync(ActionExecutingContext context)
            {
                if (context is null)
                    throw new ArgumentNullException(nameof(context));

                if (context.HttpContext?.Request == null)
                    return;

                if (context.Controller is not SupportRequestPublicController)
                    return;

                var cookieName = $"{NopCookieDefaults.Prefix}.SupportRequestPageViewsNumber";
                // A missing or empty cookie counts as 0, so the first view writes 1, and a cookie
                // of "3" becomes "4". A value that is not an integer makes int.Parse throw a
                // FormatException.
                var pageViewsNumber = 0;
                if (context.HttpContext.Request.Cookies.TryGetValue(cookieName, out var cookieValue)
                    && !string.IsNullOrEmpty(cookieValue))
                {
                    pageViewsNumber = int.Parse(cookieValue);
                }
                context.HttpContext.Response.Cookies.Delete(cookieName);
                pageViewsNumber++;

                // Each write moves the expiry to 240 hours, or ten days, from now. The cookie is
                // marked Secure only when the current connection is secured.
                var cookieOptions = new CookieOptions
                {
                    Expires = DateTime.Now.AddHours(240),
                    Secure = _webHelper.IsCurrentConnectionSecured()
                };

                context.HttpContext.Response.Cookies.Append(cookieName, pageViewsNumber.ToString(), cookieOptions);
            }

            /// <summary>
            /// Called asynchronously before the action, after model binding is complete.
            /// </summary>
            /// <param name="context">A context for action filters</param>
            /// <param name="next">A delegate invoked to execute the next action filter or the action itself</param>
            public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
            {
                SetSupportRequestCookieAsync(context);

                // The action and later filters run only if no result has been set on the context,
                // since a set result short-circuits the action.
                if (context.Result == null)
                {
                    await next();
                }
            }

            #endregion Methods
        }
    }
}
