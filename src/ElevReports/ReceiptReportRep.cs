/*
 * Produces the printed form of one receipt report by id. PrepareAsync loads the report, and on a
 * non-positive id or a missing record it sets not-found and stops. Otherwise it writes the title
 * from the report number, then the report's fields with its contract, elevator, customer and two
 * representatives resolved to display values. After those come the header, a pledge section with
 * numbered pledges, a blank line and the footer. The report service resolved at the start is
 * reused to fetch the pledges.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_receipt_report record: the report's fields, its contract, elevator,
    /// customer and the two representatives, the header, its pledges in display order, the footer.
    /// </summary>
    public class ReceiptReportRep : ElevReport
    {
        #region Ctor

        public ReceiptReportRep(int id)
        {
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            var elevReceiptReportService = Resolve<IElevReceiptReportService>();
            var elevReceiptReport = id > 0 ? await elevReceiptReportService.GetElevReceiptReportByIdAsync(id) : null;
            if (elevReceiptReport == null)
            {
                SetRecordNotFound(nameof(elev_receipt_report), id);
                return;
            }

            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ReportNumber", elevReceiptReport.ReportNumber);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Name", elevReceiptReport.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.ReportDateUtc", elevReceiptReport.ReportDateUtc);
            var elevContract = elevReceiptReport.ContractId > 0 ? await Resolve<IElevContractService>().GetElevContractByIdAsync(elevReceiptReport.ContractId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Contract", elevContract?.ContractNum);
            var elevator = elevReceiptReport.ElevGenElevatorId > 0 ? await Resolve<IElevGenElevatorService>().GetElevGenElevatorByIdAsync(elevReceiptReport.ElevGenElevatorId) : null;
            // Name and number are joined with a space and trimmed, so an elevator with an empty
            // number prints just its name; when no elevator is found the value is null.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator", elevator == null ? null : $"{elevator.Name} {elevator.ElevNumber}".Trim());
            await AddCustomerAsync(elevReceiptReport.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName", "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail");
            // Both representatives are looked up by id as customer accounts and printed by name.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.EnterpriseAgent", await GetCustomerNameAsync(elevReceiptReport.EnterpriseRepresentativeId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.CustomerAgent", await GetCustomerNameAsync(elevReceiptReport.CustomerRepresentativeId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer", elevReceiptReport.ApprovedByCustomer);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner", elevReceiptReport.ApprovedByOwner);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Header", elevReceiptReport.Header);

            // The pledge heading is written even when the report has no pledges.
            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.ElevReceiptMinutes.PledgeTitle", elevReceiptReport.PledgeTitle);
            var pledges = await elevReceiptReportService.GetElevReceiptReportPledgesByReceiptReportIdAsync(elevReceiptReport.Id);
            var number = 0;
            // Pledges without a DisplayOrder sort as int.MaxValue, after all ordered ones, with Id
            // breaking ties: display orders 2, null, 1 print as 1, 2, then the unordered one.
            foreach (var pledge in pledges.OrderBy(p => p.DisplayOrder ?? int.MaxValue).ThenBy(p => p.Id))
                AddLine($"{++number}. {ToPlainText(pledge.Pledge)}");

            AddLine(string.Empty);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Footer", elevReceiptReport.Footer);
        }

        #endregion
    }
}
