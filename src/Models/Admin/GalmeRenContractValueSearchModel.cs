/*
 * Search model that adds no fields and takes all its request properties from BaseSearchModel.
 */
using Newtonsoft.Json;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Ixtetia.Models.Admin
{
    public record GalmeRenContractValueSearchModel : BaseSearchModel
    {
    }
}
