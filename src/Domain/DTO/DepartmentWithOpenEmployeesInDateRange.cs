/*
 * Pairs a department id with a list of employee ids.
 */
using System.Collections.Generic;

namespace Nop.Plugin.FenriNia.Ixtetia.Domain.DTO
{
    public class DepartmentWithOpenEmployeesInDateRange
    {
        /// <summary>
        /// The constructor starts the list empty, so callers can add ids without first checking for
        /// null.
        /// </summary>
        public DepartmentWithOpenEmployeesInDateRange()
        {
            OpenedEmployees = new List<int>();
        }

        public int DepartmentId { get; set; }
        public List<int> OpenedEmployees { get; set; }
    }
}
