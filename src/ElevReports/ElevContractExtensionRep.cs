/*
 * Builds the printed text of one contract extension. The constructor hands PrepareAsync to the
 * base Load, which resolves the localization and customer services before running it, so every
 * label lookup here has a service to use. PrepareAsync writes the title and the extension's own
 * fields, then looks up the extended contract to print its number and customer, then the greeting
 * and opening. AddValuesAsync follows with one section per value and its numbered instalments, and
 * the footer closes the report. A missing extension yields only the not-found line.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_contract_extension record: the extension's fields, the contract it
    /// extends and that contract's customer, the greeting and opening, the extension's value with its
    /// instalments, the footer.
    /// </summary>
    public class ElevContractExtensionRep : ElevReport
    {
        #region Ctor

        /// <summary>
        /// The report is complete once constructed, because Load blocks until PrepareAsync has
        /// finished.
        /// </summary>
        public ElevContractExtensionRep(int id)
        {
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            // An id of zero or below skips the lookup and is handled the same way as an unknown
            // id.
            var elevContractExtension = id > 0 ? await Resolve<IElevContractExtensionService>().GetElevContractExtensionByIdAsync(id) : null;
            if (elevContractExtension == null)
            {
                // SetRecordNotFound clears the title and any lines, and the return stops every
                // later field from being added.
                SetRecordNotFound(nameof(elev_contract_extension), id);
                return;
            }

            // An extension has no number of its own: its id is its number.
            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension", elevContractExtension.Id);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Name", elevContractExtension.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ExtensionDateUtc", elevContractExtension.ExtensionDateUtc);
            // With no contract found, the contract field still prints with an empty value, because
            // FormatValue turns null into nothing, but the customer lines are left out.
            var elevContract = elevContractExtension.ContractId > 0 ? await Resolve<IElevContractService>().GetElevContractByIdAsync(elevContractExtension.ContractId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.ContractId", elevContract?.ContractNum);
            if (elevContract != null)
                await AddCustomerAsync(elevContract.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName", "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerEmail");

            // The blank line separates the header fields from the letter text; Greeting and
            // Opening print only when their HTML reduces to non-empty plain text.
            AddLine(string.Empty);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Greeting", elevContractExtension.Greeting);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Opening", elevContractExtension.Opening);

            // The values sit between the opening and the footer, so this call must stay between
            // those two blocks.
            await AddValuesAsync(elevContractExtension.Id);

            AddLine(string.Empty);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contract_extension.Footer", elevContractExtension.Footer);
        }

        protected virtual async Task AddValuesAsync(int elevContractExtensionId)
        {
            // No service method finds the values by extension, so the (short) list is filtered here.
            var values = (await Resolve<IElevContractExtensionValueService>().GetAllElevContractExtensionValuesAsync())
                .Where(v => v.ContractExtensionId == elevContractExtensionId)
                .OrderBy(v => v.Id)
                .ToList();
            // The instalments service is resolved once and reused for every value in the loop.
            var elevContractExtensionValueInstallmentsService = Resolve<IElevContractExtensionValueInstallmentsService>();
            foreach (var value in values)
            {
                await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.elev_contractextension_value", value.Name);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", value.Description);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.SumWithoutTax", value.SumWithoutTax);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Tax", value.Tax);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTax", value.TotalWithTax);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.TotalWithTaxWritten", value.WrittenPrice);

                var installments = await elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(value.Id);
                // Numbering restarts for each value, and the pre-increment makes the first
                // instalment "1.".
                var number = 0;
                foreach (var installment in installments.OrderBy(i => i.Id))
                {
                    // The numbered line carries the instalment's name, and its details follow
                    // indented by ItemIndent. For example, the second instalment prints "2. "
                    // before its labelled name.
                    AddLine($"{++number}. {await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Name", installment.Name)}");
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentPercentage", installment.PaymentPercentage, ItemIndent);
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Payment", installment.Payment, ItemIndent);
                    await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.PaymentCondition", installment.PaymentCondition, ItemIndent);
                }
            }
        }

        #endregion
    }
}
