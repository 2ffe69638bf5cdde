/*
 * Declares asynchronous operations for elev_gen_elevator records. It includes a paged search with
 * many optional filters, a list read, and a removal keyed by age in years.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Caching;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevGenElevatorService
    {
        Task DeleteElevGenElevatorAsync(elev_gen_elevator elevGenElevator);

        /// <summary>
        /// Takes the age as an int count of years.
        /// </summary>
        Task DeleteOldElevGenElevatorsBeforeYearsAsync(int years);

        /// <summary>
        /// All ten filters and paging arguments are optional: the int ids default to 0, the
        /// creation dates and searchText to null, and pageSize to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_gen_elevator>> GetAllElevGenElevatorsAsync(int corporationId = 0, int elevTypeId = 0, int elevBuildTypeId = 0, int elevMachineId = 0, int quoteId = 0, DateTime? createdOnFrom = null, DateTime? createdOnTo = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_gen_elevator> GetElevGenElevatorByIdAsync(int elevGenElevatorId);

        /// <summary>
        /// The method name says CustomerId but the parameter is named quoteId, which named
        /// arguments have to match.
        /// </summary>
        Task<IList<elev_gen_elevator>> GetElevGenElevatorsByCustomerIdAsync(int quoteId);

        Task InsertElevGenElevatorAsync(elev_gen_elevator elevGenElevator);

        Task UpdateElevGenElevatorAsync(elev_gen_elevator elevGenElevator);
    }
}
