/*
 * Search model for listing a material request's detail lines. It adds the parent request id to the
 * paging fields inherited from BaseSearchModel.
 */
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public partial record ElevMaterialRequestDetailSearchModel : BaseSearchModel
    { 
        #region Properties
        public int ElevMaterialRequestId { get; set; }
        #endregion
    }
}
