/*
 * Shows an admin page for customer import settings and accepts an uploaded file that it passes,
 * with those settings, to the customer import service. Both actions check the same permission
 * before doing anything else. A missing or empty file re-renders the form with an error; otherwise
 * the import runs and the browser is redirected back to the settings page.
 */
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Controllers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Models;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace Nop.Plugin.FenriNia.Ixtetia.Controllers
{
    public class ImportController : BaseAdminController
    {
        private readonly ICustomerImportService _customerImportService;
        private readonly IPermissionService _permissionService;

        public ImportController(ICustomerImportService customerImportService, IPermissionService permissionService)
        {
            _customerImportService = customerImportService;
            _permissionService = permissionService;
        }

        [HttpGet]
        public async Task<IActionResult> ImportSetting()
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            var model = new ImportSettingsModel();
            return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/Import/ImportSetting.cshtml", model);
        }


        [HttpPost]
        public async Task<IActionResult> UploadFile(IFormFile file, ImportSettingsModel settings)
        {
            if (!await _permissionService.AuthorizeAsync(SupportRequestsPermissionProvider.ManageGeneralEnteries))
                return AccessDeniedView();

            // A null or zero-length upload never reaches the import service, and the form is shown
            // again with the posted settings so the entered values are kept.
            if (file == null || file.Length == 0)
            {
                ModelState.AddModelError("File", "Please upload a valid file.");
                return View("~/Plugins/FenriNia.Ixtetia/Views/Admin/Import/ImportSetting.cshtml", settings);
            }


            // Awaited before redirecting, so if the import throws, the redirect is not reached.
            await _customerImportService.ImportCustomersAsync(file, settings);

            // Redirecting to the GET action after the post shows a new, empty settings model.
            return RedirectToAction("ImportSetting");
        }
    }
}
