/*
 * Stores and queries elevator records through a single nopCommerce repository. The paged search
 * stacks optional filters onto one query and sorts newest first. The quote lookup returns a whole
 * list without paging. The purge selects records older than a given number of years and deletes
 * them in one batch call. Every method forwards to the repository and adds no checks of its own.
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
    public class ElevGenElevatorService : IElevGenElevatorService
    {
        #region Fields

        private readonly IRepository<elev_gen_elevator> _elevGenElevatorRepository;


        #endregion

        #region Ctor

        public ElevGenElevatorService(

            IRepository<elev_gen_elevator> elevGenElevatorRepository
            )
        {
            _elevGenElevatorRepository = elevGenElevatorRepository;

        }
        #endregion

        #region Methods

        public virtual async Task DeleteElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.DeleteAsync(elevGenElevator);
        }

        /// <summary>
        /// Loads every elevator whose creation time plus the given years is earlier than now, then
        /// deletes that list in one call. With years = 2, a record created three years ago
        /// qualifies and one created a year ago stays. With years = 0, everything created before
        /// the current moment is selected.
        /// </summary>
        public virtual async Task DeleteOldElevGenElevatorsBeforeYearsAsync(int years)
        {
           var entity = await _elevGenElevatorRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.CreatedOnUtc.Value.AddYears(years) < DateTime.UtcNow);
            });

            await _elevGenElevatorRepository.DeleteAsync(entity);
        }

        public virtual async Task<IPagedList<elev_gen_elevator>> GetAllElevGenElevatorsAsync(int elevCorporationId = 0,
            int searchElevTypeId = 0, int elevBuildTypeId = 0, int searchElevMachineId = 0, int searchQuoteId = 0, DateTime? createdFromUtc = null, DateTime? createdToUtc = null, string searchText = null,
             int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return await _elevGenElevatorRepository.GetAllPagedAsync(query =>
            {
                // Each id filter applies only when its value is greater than 0, so 0 or a negative
                // value leaves that criterion out.
                if (searchElevTypeId > 0)
                    query = query.Where(pr => pr.ElevTypeId == searchElevTypeId);
                if (elevBuildTypeId > 0)
                    query = query.Where(pr => pr.ElevBuildTypeId == elevBuildTypeId);
                if (elevCorporationId > 0)
                    query = query.Where(pr => pr.CorporationId == elevCorporationId);
                if (searchQuoteId > 0)
                    query = query.Where(pr => pr.QuoteId == searchQuoteId);
                if (searchElevMachineId > 0)
                    query = query.Where(pr => pr.ElevMachineId == searchElevMachineId);

                // Both date bounds are inclusive and each works alone. A from-date by itself keeps
                // records created on or after that date.
                if (createdFromUtc.HasValue)
                    query = query.Where(pr => createdFromUtc.Value <= pr.CreatedOnUtc);
                if (createdToUtc.HasValue)
                    query = query.Where(pr => createdToUtc.Value >= pr.CreatedOnUtc);

                // Substring match on any of four text columns. A null or empty search skips this
                // step.
                if (!string.IsNullOrEmpty(searchText))
                    query = query.Where(pr => pr.Name.Contains(searchText) || pr.ElevNumber.Contains(searchText)
                     || pr.WellBuildOf.Contains(searchText) || pr.Description.Contains(searchText));

                // Newest records come first. Id breaks ties, so records that share a timestamp
                // keep a fixed order from page to page.
                query = query.OrderByDescending(pr => pr.CreatedOnUtc).ThenBy(pr => pr.Id);

                return query;
            }, pageIndex, pageSize);
        }

        public virtual async Task<elev_gen_elevator> GetElevGenElevatorByIdAsync(int elevGenElevatorId)
        {
            return await _elevGenElevatorRepository.GetByIdAsync(elevGenElevatorId, cache => default);
        }

        /// <summary>
        /// The argument is compared with QuoteId and results come newest first. includeDeleted:
        /// false asks the repository to leave out rows it treats as soft-deleted.
        /// </summary>
        public virtual async Task<IList<elev_gen_elevator>> GetElevGenElevatorsByCustomerIdAsync(int quoteId)
        {
            var areas = await _elevGenElevatorRepository.GetAllAsync(query =>
            {
                return query.Where(sr => sr.QuoteId == quoteId).OrderByDescending(sr => sr.CreatedOnUtc);
            }, includeDeleted: false);

            return areas;
        }
        
        public virtual async Task InsertElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.InsertAsync(elevGenElevator);
        }

        public virtual async Task UpdateElevGenElevatorAsync(elev_gen_elevator elevGenElevator)
        {
            await _elevGenElevatorRepository.UpdateAsync(elevGenElevator);
        }
        #endregion
    }
}
