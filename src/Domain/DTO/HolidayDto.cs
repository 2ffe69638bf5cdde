/*
 * Minimal id and name pair for a holiday entry.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class HolidayDto
    {
        public int Id { get; set; }
        public string name { get; set; }

    }
}
