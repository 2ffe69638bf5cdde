/*
 * Search model for the admin list of maintenance contract values. It adds a single title filter to
 * the paging fields inherited from BaseSearchModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevMaintenanceContractValueSearchModel : BaseSearchModel
    {

        #region Properties

        /// <summary>
        /// The label reuses the shared Name resource key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Ixtetia.Admin.Name")]
        public string SearchTitle { get; set; }
        #endregion

    }
}
