/*
 * Declares asynchronous operations for elev_maintenance_card records and their
 * elev_maintenance_card_visits rows. Cards are found by id or a filtered paged search. Visits are
 * listed per card, read singly, or picked per customer through a single-visit lookup.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    public interface IElevMaintenanceCardService
    {
        Task DeleteElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);

        Task DeleteElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);

        Task<IList<elev_maintenance_card_visits>> GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(int elevMaintenanceCardId);

        /// <summary>
        /// Returns an IList of visits for one card id, narrowed by the name to those the customer
        /// has not signed.
        /// </summary>
        Task<IList<elev_maintenance_card_visits>> GetAllElevMaintenanceCardVisitsNotSignedByCustomerAsync(int elevMaintenanceCardId);

        /// <summary>
        /// Thirteen optional parameters. searchMaintenanceEnded is a nullable bool that defaults to
        /// false, not null, unlike the other three flags. The int ids default to 0, dates and text
        /// to null, and pageSize to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_maintenance_card>> GetAllElevMaintenanceCardsAsync(int customerId = 0, int installContractId = 0, int maintenanceContractId = 0, bool? freeMaintenance = null, bool? paidMaintenance = null, bool? quickMaintenance = null, string searchElevatorNum = null, bool? searchMaintenanceEnded = false, DateTime? createdOnFrom = null, DateTime? createdOnTo = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);

        Task<elev_maintenance_card> GetElevMaintenanceCardByIdAsync(int elevMaintenanceCardId);

        /// <summary>
        /// Takes a customer id and returns one visit rather than a list.
        /// </summary>
        Task<elev_maintenance_card_visits> GetReadyVisitToSignByCustomerIdAsync(int customerId);

        Task<elev_maintenance_card_visits> GetElevMaintenanceCardVisitsByIdAsync(int elevMaintenanceCardVisitsId);

        Task InsertElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);

        Task InsertElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);

        Task UpdateElevMaintenanceCardAsync(elev_maintenance_card elevMaintenanceCard);

        Task UpdateElevMaintenanceCardVisitsAsync(elev_maintenance_card_visits elevMaintenanceCardVisits);
    }
}
