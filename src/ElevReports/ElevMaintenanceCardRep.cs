/*
 * Builds the printed text of one maintenance card. The first part holds header fields, the
 * customer, the linked elevator and contracts, the maintenance manager, technician and maintenance
 * types. After that comes one numbered block per visit. The constructor runs PrepareAsync through
 * Load, which sets up the localization and customer services first. The card service is resolved
 * once and serves both the card lookup and the visit lookup. Linked records are fetched only when
 * their id is above zero, and a missing card leaves just the not-found line.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_maintenance_card record: the card's fields, its customer, elevator,
    /// contracts, manager and technician, then its visits by date.
    /// </summary>
    public class ElevMaintenanceCardRep : ElevReport
    {
        #region Ctor

        public ElevMaintenanceCardRep(int id)
        {
            // Load blocks until PrepareAsync completes, so the card's lines all exist when the
            // constructor returns.
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            var elevMaintenanceCardService = Resolve<IElevMaintenanceCardService>();
            // Ids of zero or below are treated as not found without querying the service.
            var elevMaintenanceCard = id > 0 ? await elevMaintenanceCardService.GetElevMaintenanceCardByIdAsync(id) : null;
            if (elevMaintenanceCard == null)
            {
                SetRecordNotFound(nameof(elev_maintenance_card), id);
                return;
            }

            // A card has no number of its own: it is printed under its name, else its id.
            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Name",
                string.IsNullOrWhiteSpace(elevMaintenanceCard.Name) ? elevMaintenanceCard.Id : elevMaintenanceCard.Name);

            // The description is converted from HTML and skipped entirely when it is empty.
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.Description", elevMaintenanceCard.Description);
            // The name and e-mail lines are always added, with empty values when the customer does
            // not exist.
            await AddCustomerAsync(elevMaintenanceCard.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName", "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail");
            // ElevGenElevatorId is nullable, and the lifted "> 0" is false for null, so .Value is
            // read only when an id is present.
            var elevator = elevMaintenanceCard.ElevGenElevatorId > 0 ? await Resolve<IElevGenElevatorService>().GetElevGenElevatorByIdAsync(elevMaintenanceCard.ElevGenElevatorId.Value) : null;
            // The elevator line prints even when no elevator was found, with an empty value.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator", elevator?.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ElevatorNum", elevMaintenanceCard.ElevatorNum);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.ElevatorNumbers", elevMaintenanceCard.ElevatorNumbers);
            // Unlike the elevator, each contract line is omitted entirely when its contract is not
            // found.
            var installContract = elevMaintenanceCard.InstallContractId > 0 ? await Resolve<IElevContractService>().GetElevContractByIdAsync(elevMaintenanceCard.InstallContractId.Value) : null;
            if (installContract != null)
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.InstallContractId", installContract.ContractNum);
            var maintenanceContract = elevMaintenanceCard.MaintenanceContractId > 0 ? await Resolve<IElevMaintenanceContractService>().GetElevMaintenanceContractByIdAsync(elevMaintenanceCard.MaintenanceContractId.Value) : null;
            if (maintenanceContract != null)
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceContractId", maintenanceContract.MaintenanceContractNum);
            // An unset (default) date prints as an empty value; any other date prints as
            // yyyy-MM-dd.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.StartDateUtc", elevMaintenanceCard.MaintenanceStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.EndDateUtc", elevMaintenanceCard.MaintenanceEndDateUtc);
            // GetCustomerNameAsync gives the full name, falls back to the e-mail when the name is
            // blank, and returns empty for a null id or an unknown customer.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.MaintenanceManagerId", await GetCustomerNameAsync(elevMaintenanceCard.MaintenanceManagerId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.TechnianId", await GetCustomerNameAsync(elevMaintenanceCard.TechnianId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.FreeMaintenance", elevMaintenanceCard.FreeMaintenanceType);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.PaidMaintenance", elevMaintenanceCard.PaidMaintenanceType);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card.QuickMaintenance", elevMaintenanceCard.QuickMaintenanceType);

            // Visits print in the order the service returns them, since no sorting is applied
            // here.
            var visits = await elevMaintenanceCardService.GetElevMaintenanceCardVisitsByMaintenanceCardIdAsync(elevMaintenanceCard.Id);
            var number = 0;
            foreach (var visit in visits)
            {
                // A blank line separates each visit. Its first line is numbered from 1 and shows
                // the visit date.
                AddLine(string.Empty);
                AddLine($"{++number}. {await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.VisitDateUtc", visit.VisitDateUtc)}");
                // Unset nullable flags are printed as false, so an unanswered question reads the
                // same as a "no".
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.DidYouVisit", visit.DidYouVisit ?? false, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.TechnicianId", await GetCustomerNameAsync(visit.TechnicianId), ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.TechnicianSignature", visit.TechnicianSignature ?? false, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.CustomerSignature", visit.CustomerSignature ?? false, ItemIndent);
                // Both notes are added only when their plain text is non-empty, and both are
                // indented like the other visit fields.
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.Notes", visit.Notes, ItemIndent);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_card_visits.CustomerNotes", visit.CustomerNotes, ItemIndent);
            }
        }

        #endregion
    }
}
