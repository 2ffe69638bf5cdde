using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Nop.Plugin.FenriNia.Ixtetia.Factories;

namespace Nop.Plugin.FenriNia.Ixtetia.Components
{
    /// <summary>
    /// Links the signed-in customer to what is still to sign (quote, contract, maintenance contract,
    /// receipt report, maintenance visit) or to pay (installation or maintenance instalment)
    /// </summary>
    [ViewComponent(Name = IxtetiaDefaults.PUBLIC_SIGN_QUOTE_CONTRACT_PAY_INSTALMENT_VIEW_COMPONENT_NAME)]
    public class SignQuoteContractPayInstalmentViewComponent : ViewComponent
    {
        #region Fields

        private readonly SupportRequestPublicModelFactory _supportRequestPublicModelFactory;

        #endregion

        #region Ctor

        public SignQuoteContractPayInstalmentViewComponent(SupportRequestPublicModelFactory supportRequestPublicModelFactory)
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
            var model = await _supportRequestPublicModelFactory.PrepareSignQuoteContractPayInstalmentModelAsync();
            if (model == null)
                return Content(string.Empty);

            return View("~/Plugins/FenriNia.Ixtetia/Views/Shared/Components/SignQuoteContractPayInstalmentModel/Default.cshtml", model);
        }

        #endregion
    }
}
