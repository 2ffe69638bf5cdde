/*
 * Id and name of a stage, plus the ElevStageId it belongs to.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class StageDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int ElevStageId { get; set; }

    }
}
