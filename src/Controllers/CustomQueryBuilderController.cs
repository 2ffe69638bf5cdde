/*
 * Exposes the DevExpress query builder endpoints in this plugin by subclassing
 * QueryBuilderController and passing the injected controller service unchanged to its base.
 */
using DevExpress.AspNetCore.Reporting.QueryBuilder.Native.Services;
using DevExpress.AspNetCore.Reporting.QueryBuilder;
using Nop.Plugin.FenriNia.Ixtetia.Controllers;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class CustomQueryBuilderController : QueryBuilderController
    {
        public CustomQueryBuilderController(IQueryBuilderMvcControllerService controllerService) : base(controllerService)
        {

        }
    }
}
