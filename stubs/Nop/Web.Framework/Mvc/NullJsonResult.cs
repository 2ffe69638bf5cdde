// Stand-in for the Nop platform's NullJsonResult, an empty JSON answer (Nop.Web.Framework).
using Microsoft.AspNetCore.Mvc;

namespace Nop.Web.Framework.Mvc;

/// <summary>Answers 200 with the JSON body <c>null</c>.</summary>
public partial class NullJsonResult : JsonResult
{
    public NullJsonResult() : base(null)
    {
    }
}
