/*
 * Id and name record whose nullable ParentId lets entries nest under a parent.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class DepDto
    {
        public int Id { get; set; }
        public string name { get; set; }
        public int? ParentId { get; set; }

    }
}
