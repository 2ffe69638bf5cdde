// Stand-in for DevExpress Reporting's QueryBuilderController: there is no query builder, it says so.
using DevExpress.AspNetCore.Reporting.QueryBuilder.Native.Services;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;

namespace DevExpress.AspNetCore.Reporting.QueryBuilder
{
    /// <summary>Base of the query builder controller: <c>{controller}/Invoke</c> answers 501.</summary>
    public abstract class QueryBuilderController : Controller
    {
        protected QueryBuilderController(IQueryBuilderMvcControllerService controllerService)
        {
            ControllerService = controllerService;
        }

        protected IQueryBuilderMvcControllerService ControllerService { get; }

        public virtual IActionResult Invoke()
        {
            return new ContentResult
            {
                StatusCode = StatusCodes.Status501NotImplemented,
                ContentType = "text/plain; charset=utf-8",
                Content = "The query builder is not available here."
            };
        }
    }
}
