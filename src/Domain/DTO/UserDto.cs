/*
 * Flattened user record with an employee id, name, email, photo, optional group id and a nested
 * P_userDto.
 */
namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class UserDto
    {
        public int Id { get; set; }
        public int EmpId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Photo { get; set; }
        public int? GroupId { get; set; }
        public P_userDto P_userDto { get; set; }

    }

    /// <summary>
    /// Minimal id and name record nested inside UserDto.
    /// </summary>
    public class P_userDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
