/*
 * Maps a label to a type code, with an integer IDX value.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class TNAKeyMap
    {
        public string label { get; set; }
        public string type_code { get; set; }
        public int IDX { get; set; }
    }
}
