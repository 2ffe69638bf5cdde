using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;

namespace Nop.Plugin.FenriNia.Ixtetia.Components
{
    /// <summary>
    /// Shows the signed-in customer's name and the links to create a support request and to list them
    /// </summary>
    [ViewComponent(Name = IxtetiaDefaults.PUBLIC_WIDGET_VIEW_COMPONENT_NAME)]
    public class SupportRequestsCreateLinkViewComponent : ViewComponent
    {
        #region Fields

        private readonly SupportRequestPublicModelFactory _supportRequestPublicModelFactory;

        #endregion

        #region Ctor

        public SupportRequestsCreateLinkViewComponent(SupportRequestPublicModelFactory supportRequestPublicModelFactory)
        {
            _supportRequestPublicModelFactory = supportRequestPublicModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Invoke view component
        /// </summary>
        /// <param name="widgetZone">Widget zone name</param>
        /// <param name="additionalData">Additional data</param>
        public async Task<IViewComponentResult> InvokeAsync(string widgetZone, object additionalData)
        {
            var model = await _supportRequestPublicModelFactory.PreparePublicInfoModelAsync();
            if (!model.ShowLink)
                return Content(string.Empty);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Shared/Components/SupportRequestsCreateLink/Default.cshtml", model);
        }

        #endregion
    }
}
