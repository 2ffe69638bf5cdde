// Stand-in for the Nop platform's FormValueRequiredAttribute: an action is chosen only when the posted form holds one of the named buttons (Nop.Web.Framework).
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Routing;

namespace Nop.Web.Framework.Controllers;

public enum FormValueRequirement
{
    /// <summary>A form key equals a button name.</summary>
    Equal,

    /// <summary>A form key starts with a button name.</summary>
    StartsWith
}

/// <summary>
/// Selects the action for a POST whose form has a key matching one of the submit button names
/// (case-insensitive); the key's value does not matter.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
public partial class FormValueRequiredAttribute : ActionMethodSelectorAttribute
{
    private readonly string[] _submitButtonNames;
    private readonly FormValueRequirement _requirement;

    public FormValueRequiredAttribute(params string[] submitButtonNames) : this(FormValueRequirement.Equal, submitButtonNames)
    {
    }

    public FormValueRequiredAttribute(FormValueRequirement requirement, params string[] submitButtonNames)
    {
        _requirement = requirement;
        _submitButtonNames = submitButtonNames ?? Array.Empty<string>();
    }

    public override bool IsValidForRequest(RouteContext routeContext, ActionDescriptor action)
    {
        var request = routeContext.HttpContext.Request;
        if (!HttpMethods.IsPost(request.Method) || !request.HasFormContentType)
            return false;

        var keys = request.Form.Keys;
        return _submitButtonNames.Any(button => keys.Any(key => _requirement == FormValueRequirement.StartsWith
            ? key.StartsWith(button, StringComparison.InvariantCultureIgnoreCase)
            : key.Equals(button, StringComparison.InvariantCultureIgnoreCase)));
    }
}
