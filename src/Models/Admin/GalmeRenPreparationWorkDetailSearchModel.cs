/*
 * Carries the filter for a detail list search scoped to one parent preparation-work record, on top
 * of the paging fields inherited from BaseSearchModel.
 */
using System.ComponentModel.DataAnnotations;

using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

/// <summary>
/// Represents a galmeRenPreparationWork detail search model
/// </summary>
public partial record GalmeRenPreparationWorkDetailSearchModel : BaseSearchModel
{
    #region Properties
        
    public int GalmeRenPreparationWorkId { get; set; }

    #endregion
}
