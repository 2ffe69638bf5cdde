/*
 * Lightweight id and name pair for a stage detail.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class StageDetailDto
    {
        public int id { get; set; }
        public string name { get; set; }

    }
}
