// Stand-in for the Nop platform's WebHelper, the IWebHelper over the current request (Nop.Core).
using Microsoft.AspNetCore.Http;

namespace Nop.Core;

/// <summary>
/// Reads the current request. Outside a request (at start, in a schedule task) the connection
/// counts as not secured and the store location is the root-relative "/".
/// </summary>
public partial class WebHelper : IWebHelper
{
    #region Fields

    private readonly IHttpContextAccessor _httpContextAccessor;

    #endregion

    #region Ctor

    public WebHelper(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    #endregion

    #region Methods

    public virtual bool IsCurrentConnectionSecured()
    {
        return _httpContextAccessor?.HttpContext?.Request.IsHttps ?? false;
    }

    public virtual string GetStoreLocation()
    {
        var request = _httpContextAccessor?.HttpContext?.Request;
        if (request == null || !request.Host.HasValue)
            return "/";

        var location = $"{request.Scheme}://{request.Host.Value}{request.PathBase.Value}";
        return location.EndsWith('/') ? location : location + "/";
    }

    #endregion
}
