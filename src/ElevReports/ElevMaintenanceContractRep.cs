/*
 * Builds the printed text of one maintenance contract. The output has its header fields, customer,
 * company, elevator type, manager and approvals, then a numbered list of conditions, then the
 * contract's value with its payment instalments. The constructor runs PrepareAsync through Load,
 * which resolves the localization and customer services before the Add helpers need them.
 * PrepareAsync passes the contract's value id to AddValueAsync as its last step, so the value
 * section always follows the conditions. Linked records are looked up only for ids above zero, and
 * a missing contract yields only the not-found line.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_maintenance_contract record: the contract's fields, its customer,
    /// company, elevator type and maintenance manager, its conditions in display order, then its
    /// value with the instalments in pay order.
    /// </summary>
    public class ElevMaintenanceContractRep : ElevReport
    {
        #region Ctor

        public ElevMaintenanceContractRep(int id)
        {
            // The constructor blocks in Load until every line has been added.
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            // The contract service is resolved once here and reused for the conditions.
            var elevMaintenanceContractService = Resolve<IElevMaintenanceContractService>();
            // A non-positive id is treated as not found without a lookup.
            var elevMaintenanceContract = id > 0 ? await elevMaintenanceContractService.GetElevMaintenanceContractByIdAsync(id) : null;
            if (elevMaintenanceContract == null)
            {
                // The not-found line replaces everything, and returning skips the conditions and
                // value.
                SetRecordNotFound(nameof(elev_maintenance_contract), id);
                return;
            }

            // The contract number forms the title.
            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractNum", elevMaintenanceContract.MaintenanceContractNum);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.Title", elevMaintenanceContract.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractDateUtc", elevMaintenanceContract.MaintenanceContractDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractStartDateUtc", elevMaintenanceContract.MaintenanceContractStartDateUtc);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceContractEndDateUtc", elevMaintenanceContract.MaintenanceContractEndDateUtc);
            // The customer name uses the contract's own label key, while the e-mail keeps the
            // common key.
            await AddCustomerAsync(elevMaintenanceContract.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.CustomerId", "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail");
            // When no company is found, the company field still prints, with an empty value.
            var elevCorporation = elevMaintenanceContract.CorporateId > 0 ? await Resolve<IElevCorporationService>().GetElevCorporationByIdAsync(elevMaintenanceContract.CorporateId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.CorporateId", elevCorporation?.Name);
            var elevType = elevMaintenanceContract.ElevTypeId > 0 ? await Resolve<IElevTypeService>().GetElevTypeByIdAsync(elevMaintenanceContract.ElevTypeId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevTypeId", elevType?.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevatorsNumber", elevMaintenanceContract.ElevatorsNumber);
            // The manager's name falls back to the e-mail, and prints empty when there is no
            // manager.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.MaintenanceManagerId", await GetCustomerNameAsync(elevMaintenanceContract.MaintenanceManagerId));
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer", elevMaintenanceContract.ApprovedByCustomer);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner", elevMaintenanceContract.ApprovedByOwner);

            // Conditions print in the order the service returns them.
            var conditions = await elevMaintenanceContractService.GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(elevMaintenanceContract.Id);
            // The heading is added only when at least one condition exists, so a contract without
            // conditions shows no empty section.
            if (conditions.Any())
            {
                await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContractCondition.Condition");
                var number = 0;
                // Each condition's HTML becomes plain text. For example, "<p>A</p><p>B</p>" turns
                // into "A\nB", so one numbered condition can span two lines.
                foreach (var condition in conditions)
                    AddLine($"{++number}. {ToPlainText(condition.Condition)}");
            }

            // The value id goes to AddValueAsync, which checks it itself.
            await AddValueAsync(elevMaintenanceContract.ElevMaintenanceContractValueId);
        }

        /// <summary>
        /// Returns without adding anything when the id is zero or below or the value is not found,
        /// so the report then has no value section.
        /// </summary>
        protected virtual async Task AddValueAsync(int elevMaintenanceContractValueId)
        {
            var elevMaintenanceContractValue = elevMaintenanceContractValueId > 0
                ? await Resolve<IElevMaintenanceContractService>().GetElevMaintenanceContractValueByIdAsync(elevMaintenanceContractValueId)
                : null;
            if (elevMaintenanceContractValue == null)
                return;

            // The section starts with a blank line and a heading that carries the value's name.
            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.ElevMaintenanceContract.ElevMaintenanceContractValueId", elevMaintenanceContractValue.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.SumWithoutTax", elevMaintenanceContractValue.SumWithoutTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.Tax", elevMaintenanceContractValue.Tax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.TotalWithTax", elevMaintenanceContractValue.TotalWithTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value.WrittenPrice", elevMaintenanceContractValue.WrittenPrice);

            // Instalments are sorted by PayOrder, with Id breaking ties. For example, (PayOrder 2,
            // Id 5), (1, 9) and (1, 7) print as Id 7, 9, 5, numbered 1 to 3.
            var details = (await Resolve<IElevMaintenanceContractValueDetailService>().GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(elevMaintenanceContractValue.Id))
                .OrderBy(d => d.PayOrder).ThenBy(d => d.Id);
            var number = 0;
            foreach (var detail in details)
            {
                AddLine($"{++number}. {await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Name", detail.Name)}");
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.PaymentPercentage", detail.PaymentPercentage, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.Payment", detail.Payment, ItemIndent);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_maintenance_contract_value_detail.PaymentCondition", detail.PaymentCondition, ItemIndent);
                // A due date left at its default prints as an empty value.
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.DueDate", detail.DueDate, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaidOff", detail.PaidOff, ItemIndent);
                // The payoff date and receipt number print only for paid instalments, so an unpaid
                // one shows just the PaidOff flag.
                if (detail.PaidOff)
                {
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PayOffDate", detail.PayOffDate, ItemIndent);
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaymentReceiptNumber", detail.PaymentReceiptNumber, ItemIndent);
                }
            }
        }

        #endregion
    }
}
