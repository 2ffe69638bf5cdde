/*
 * Declares an empty record that takes all its members from BasePagedListModel, with
 * ElevChangedPartsAssayNoteDetailModel as the item type.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevChangedPartsAssayNoteDetailListModel : BasePagedListModel<ElevChangedPartsAssayNoteDetailModel>
    {
    }
}
