// Stand-in for the Nop platform's ParameterBasedOnFormNameAttribute: sets a bool action argument from a form key's presence (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc.Filters;

namespace Nop.Web.Framework.Mvc.Filters;

/// <summary>
/// Before the action runs, the argument <c>actionParameterName</c> is set to whether the posted
/// form has the key <c>formKeyName</c> (e.g. the "save-continue" button sets continueEditing).
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed partial class ParameterBasedOnFormNameAttribute : ActionFilterAttribute
{
    private readonly string _formKeyName;
    private readonly string _actionParameterName;

    public ParameterBasedOnFormNameAttribute(string formKeyName, string actionParameterName)
    {
        _formKeyName = formKeyName;
        _actionParameterName = actionParameterName;
    }

    public override void OnActionExecuting(ActionExecutingContext context)
    {
        var request = context.HttpContext.Request;
        if (!request.HasFormContentType)
            return;

        context.ActionArguments[_actionParameterName] =
            request.Form.Keys.Any(key => key.Equals(_formKeyName, StringComparison.InvariantCultureIgnoreCase));
    }
}
