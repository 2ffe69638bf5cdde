/*
 * Records a boolean state for one user on a given day.
 */
using System;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class UserState
    {
        public int UserId { get; set; }
        public bool State { get; set; }
        public DateTime StateDay { get; set; }
    }
}
