/*
 * Shift record with lowercase names: id, name, type text and an integer dst field.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class ShiftDto2
    {
        public int id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public int dst { get; set; }
       
    }
}
