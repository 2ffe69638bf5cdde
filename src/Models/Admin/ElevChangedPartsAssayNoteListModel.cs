/*
 * Declares an empty record that takes all its members from BasePagedListModel, with
 * ElevChangedPartsAssayNoteModel as the item type.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevChangedPartsAssayNoteListModel : BasePagedListModel<ElevChangedPartsAssayNoteModel>
    {
    }
}
