/*
 * Produces the printed form of one quote by id. PrepareAsync loads the quote, and on a
 * non-positive id or a missing record it sets not-found and stops. Otherwise it writes the title
 * and header fields, then calls one helper per referenced clause in a fixed order, and ends with
 * the quote's elevators. Each clause helper loads its record from its own service and returns
 * without output when the id is not positive or nothing is found. When the record exists it opens
 * a section named after it, followed by its description, body and figures. Contract value and
 * preparation work also print numbered detail lines, and each elevator gets its own numbered
 * section.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_quote record: the quote's fields, its customer and company, the
    /// clauses it refers to (supply, installation, contract value with its instalments, warranty,
    /// maintenance, preparation work with its lines) and the elevators quoted in it.
    /// </summary>
    public class QuoteRep : ElevReport
    {
        #region Ctor

        /// <summary>
        /// Constructors cannot await, so the async preparation goes to Load as a delegate, with the
        /// id captured by the lambda.
        /// </summary>
        public QuoteRep(int id)
        {
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            var elevQuoteService = Resolve<IElevQuoteService>();
            // Ids of zero or below skip the service, so id 0 lands in the not-found branch with no
            // Title or fields written.
            var elevQuote = id > 0 ? await elevQuoteService.GetElevQuoteByIdAsync(id) : null;
            if (elevQuote == null)
            {
                SetRecordNotFound(nameof(elev_quote), id);
                return;
            }

            // The quote's QuoteId, not its Id, is the number put into the title.
            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum", elevQuote.QuoteId);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Name", elevQuote.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.HeaderTitle", elevQuote.HeaderTitle);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Header", elevQuote.Header);
            await AddCustomerAsync(elevQuote.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName", "Admin.ElevQuotes.Fields.Email");
            var elevCorporation = elevQuote.CorporationId > 0 ? await Resolve<IElevCorporationService>().GetElevCorporationByIdAsync(elevQuote.CorporationId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.CorporationName", elevCorporation?.Name);
            // EmployeeId is resolved through GetCustomerNameAsync, so the employee is looked up as
            // a customer account and printed by name.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.EmployeeName", await GetCustomerNameAsync(elevQuote.EmployeeId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate", elevQuote.QouteStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate", elevQuote.QouteEndDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer", elevQuote.ApprovedByCustomer);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner", elevQuote.ApprovedByOwner);

            // The clause helpers run in this order and each prints nothing when its id is 0 or the
            // record is gone, so a quote that refers only to a warranty shows just that one
            // section after the header fields.
            await AddSupplyAsync(elevQuote.GalmeRenSupplyId);
            await AddInstallAsync(elevQuote.GalmeRenInstallId);
            await AddContractValueAsync(elevQuote.GalmeRenContractValueId);
            await AddWarrentyAsync(elevQuote.GalmeRenWarrentyId);
            await AddMaintenanceAsync(elevQuote.GalmeRenMaintenanceId);
            await AddPreparationWorkAsync(elevQuote.GalmeRenPreparationWorkId);
            // Elevators are matched on the quote's own Id, not on any of its foreign-key fields.
            await AddElevatorsAsync(elevQuote.Id);
        }

        /// <summary>
        /// Shows the supply clause; its start and end dates reuse the quote's start and end date
        /// label keys, with the period in days printed between them.
        /// </summary>
        protected virtual async Task AddSupplyAsync(int galmeRenSupplyId)
        {
            var supply = galmeRenSupplyId > 0 ? await Resolve<IGalmeRenSupplyService>().GetGalmeRenSupplyByIdAsync(galmeRenSupplyId) : null;
            if (supply == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_supply", supply.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", supply.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", supply.Body);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate", supply.SupplyStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.SupplyPeriodDays", supply.SupplyPeriodDays);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate", supply.SupplyEndDateUtc);
        }

        protected virtual async Task AddInstallAsync(int galmeRenInstallId)
        {
            var install = galmeRenInstallId > 0 ? await Resolve<IGalmeRenInstallService>().GetGalmeRenInstallByIdAsync(galmeRenInstallId) : null;
            if (install == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_install", install.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", install.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", install.Body);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate", install.InstallStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.InstallPeriodDays", install.InstallPeriodDays);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteEndDate", install.InstallEndDateUtc);
        }

        protected virtual async Task AddContractValueAsync(int galmeRenContractValueId)
        {
            // The service is kept in a variable because it serves both the clause lookup and the
            // detail query below.
            var galmeRenContractValueService = Resolve<IGalmeRenContractValueService>();
            var contractValue = galmeRenContractValueId > 0 ? await galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueId) : null;
            if (contractValue == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value", contractValue.Name);
            // Contract value labels its description with the DescriptionWithKeyWords key, as
            // preparation work does, rather than the plain Description key used by supply,
            // installation, warranty and maintenance.
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords", contractValue.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", contractValue.Body);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.SumWithoutTax", contractValue.SumWithoutTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.Tax", contractValue.Tax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.TotalWithTax", contractValue.TotalWithTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.WrittenPrice", contractValue.WrittenPrice);

            var details = await galmeRenContractValueService.GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(contractValue.Id);
            var number = 0;
            // Details are sorted by PayOrder, then by Id to break ties: PayOrder values 2 (Id 5),
            // 1 (Id 9), 1 (Id 4) print as Id 4, Id 9, Id 5.
            foreach (var detail in details.OrderBy(d => d.PayOrder).ThenBy(d => d.Id))
            {
                // The counter is pre-incremented, so the first instalment reads "1. " followed by
                // its labelled name; the percentage, payment and condition after it are indented
                // with ItemIndent under that line.
                AddLine($"{++number}. {await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Name", detail.Name)}");
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentPercentage", detail.PaymentPercentage, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.Payment", detail.Payment, ItemIndent);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentCondition", detail.PaymentCondition, ItemIndent);
            }
        }

        protected virtual async Task AddWarrentyAsync(int galmeRenWarrentyId)
        {
            var warrenty = galmeRenWarrentyId > 0 ? await Resolve<IGalmeRenWarrentyService>().GetGalmeRenWarrentyByIdAsync(galmeRenWarrentyId) : null;
            if (warrenty == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_warrenty", warrenty.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", warrenty.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", warrenty.Body);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QouteStartDate", warrenty.WarrentyStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnMachineYears", warrenty.WarrentyOnMachineYears);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.WarrentyOnOtherPartsMonths", warrenty.WarrentyOnOtherPartsMonths);
        }

        protected virtual async Task AddMaintenanceAsync(int galmeRenMaintenanceId)
        {
            var maintenance = galmeRenMaintenanceId > 0 ? await Resolve<IGalmeRenMaintenanceService>().GetGalmeRenMaintenanceByIdAsync(galmeRenMaintenanceId) : null;
            if (maintenance == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_maintenance", maintenance.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", maintenance.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", maintenance.Body);
            // Maintenance labels its start and end dates with its own keys, while supply and
            // installation reuse the quote date keys for both and warranty reuses the quote start
            // key.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.MaintenanceStartDateUtc", maintenance.MaintenanceStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.MaintenancePeriodDays", maintenance.MaintenanceMonths);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.MaintenanceEndDateUtc", maintenance.MaintenanceEndDateUtc);
        }

        protected virtual async Task AddPreparationWorkAsync(int galmeRenPreparationWorkId)
        {
            var preparationWork = galmeRenPreparationWorkId > 0 ? await Resolve<IGalmeRenPreparationWorkService>().GetGalmeRenPreparationWorkByIdAsync(galmeRenPreparationWorkId) : null;
            if (preparationWork == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_preparationwork", preparationWork.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords", preparationWork.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", preparationWork.Body);

            // Preparation-work lines are printed in the order the service returns them, with no
            // sort, unlike the instalments above; each line is numbered from 1 and its
            // PreprationWork text goes through ToPlainText.
            var details = await Resolve<IGalmeRenPreparationWorkDetailService>().GetGalmeRenPreparationWorkDetailsByGalmeRenPreparationWorkIdAsync(preparationWork.Id);
            var number = 0;
            foreach (var detail in details)
                AddLine($"{++number}. {ToPlainText(detail.PreprationWork)}");
        }

        protected virtual async Task AddElevatorsAsync(int elevQuoteId)
        {
            // The service's method is named after the customer but filters by the quote's id.
            var elevators = await Resolve<IElevGenElevatorService>().GetElevGenElevatorsByCustomerIdAsync(elevQuoteId);
            var number = 0;
            // Elevators are ordered by Id, so the same data always numbers the same way; the
            // counter starts at 0 and is pre-incremented, so the first section title reads "1. "
            // plus the elevator name.
            foreach (var elevator in elevators.OrderBy(e => e.Id))
            {
                await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Elevator", $"{++number}. {elevator.Name}");
                // Every detail row of an elevator is indented with ItemIndent, placing it under
                // that elevator's section title.
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevNumber", elevator.ElevNumber, ItemIndent);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", elevator.Description, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevSpeed", elevator.ElevSpeed, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevLoadPerson", elevator.ElevLoadPerson, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevLoadKg", elevator.ElevLoadKg, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevEnteransNum", elevator.ElevEnteransNum, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevStopsNum", elevator.ElevStopsNum, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.StopNames", elevator.StopNames, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Electricity", elevator.Electricity, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.WellBuildOf", elevator.WellBuildOf, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.WellWidth", elevator.WellWidth, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.WellDepth", elevator.WellDepth, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.LastStopHeight", elevator.LastStopHeight, ItemIndent);
            }
        }

        #endregion
    }
}
