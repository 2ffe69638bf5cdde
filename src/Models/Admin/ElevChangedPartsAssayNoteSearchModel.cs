/*
 * Declares an empty record whose only search parameters are those inherited from BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record ElevChangedPartsAssayNoteSearchModel : BaseSearchModel
    {
    }
}
