/*
 * Builds a printed report for one contract id. The constructor cannot await, so it hands
 * PrepareAsync to Load as a delegate. PrepareAsync loads the contract, sets the title from its
 * number and adds the contract's own fields, then calls one method per article in a fixed order.
 * Each related record is loaded through a service from Resolve only when its id is above zero. A
 * missing quote or corporation is passed on as null, while a missing article leaves its whole
 * section out.
 */
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Services;

namespace ElevReports
{
    /// <summary>
    /// Printed form of one elev_contract record: the contract's fields, its quote, customer and
    /// company, then its articles in order: opening, introduction, purpose of the contract, contract
    /// value with its instalments, general conditions with their lines, contract copy.
    /// </summary>
    public class ContractRep : ElevReport
    {
        #region Ctor

        public ContractRep(int id)
        {
            Load(() => PrepareAsync(id));
        }

        #endregion

        #region Utilities

        protected virtual async Task PrepareAsync(int id)
        {
            // An id of zero or below skips the lookup and is reported the same way as an id with
            // no record. The method then returns before any title or field is added.
            var elevContract = id > 0 ? await Resolve<IElevContractService>().GetElevContractByIdAsync(id) : null;
            if (elevContract == null)
            {
                SetRecordNotFound(nameof(elev_contract), id);
                return;
            }

            // The title is set before any field, and only after a contract was found.
            Title = await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ContractNum", elevContract.ContractNum);

            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.Name", elevContract.Title);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ElevContractDate", elevContract.ContractDateUtc);
            var elevQuote = elevContract.QuoteId > 0 ? await Resolve<IElevQuoteService>().GetElevQuoteByIdAsync(elevContract.QuoteId) : null;
            // The null-conditional gives null when the quote id is zero or the quote was not
            // found, and the field call is still made with that null.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.QuoteNum", elevQuote?.QuoteId);
            await AddCustomerAsync(elevContract.CustomerId, "Plugins.FenriNia.Ixtetia.Admin.Common.CustomerName", "Admin.ElevQuotes.Fields.Email");
            var elevCorporation = elevContract.CorporateId > 0 ? await Resolve<IElevCorporationService>().GetElevCorporationByIdAsync(elevContract.CorporateId) : null;
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.CorporationName", elevCorporation?.Name);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByCustomer", elevContract.ApprovedByCustomer);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.ApprovedByOwner", elevContract.ApprovedByOwner);

            // The six article calls run in this order, which is the order of the sections in the
            // report. Each call adds nothing when its id is zero or its record is missing.
            await AddOpeningAsync(elevContract.GalmeRenOpeningId);
            await AddIntroDuctionAsync(elevContract.GalmeRenIntroDuctionId);
            await AddPurposeOfContractAsync(elevContract.GalmeRenPurposeOfContractId);
            await AddContractValueAsync(elevContract.GalmeRenContractValueId);
            await AddGeneralConditionAsync(elevContract.GalmeRenGeneralConditionId);
            await AddContractCopyAsync(elevContract.GalmeRenContractCopyId);
        }

        /// <summary>
        /// Shared layout for the opening, introduction, purpose and copy articles: a section headed
        /// by the name, then the description and the body. The contract value and general
        /// conditions do not use it, because they label their description differently and add lines
        /// of their own.
        /// </summary>
        protected virtual async Task AddArticleAsync(string resourceKey, string name, string description, string body)
        {
            await AddSectionAsync(resourceKey, name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", body);
        }

        protected virtual async Task AddOpeningAsync(int galmeRenOpeningId)
        {
            var opening = galmeRenOpeningId > 0 ? await Resolve<IGalmeRenOpeningService>().GetGalmeRenOpeningByIdAsync(galmeRenOpeningId) : null;
            if (opening != null)
                await AddArticleAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_opening", opening.Name, opening.Description, opening.Body);
        }

        protected virtual async Task AddIntroDuctionAsync(int galmeRenIntroDuctionId)
        {
            var introDuction = galmeRenIntroDuctionId > 0 ? await Resolve<IGalmeRenIntroDuctionService>().GetGalmeRenIntroDuctionByIdAsync(galmeRenIntroDuctionId) : null;
            if (introDuction != null)
                await AddArticleAsync("Plugins.FenriNia.Ixtetia.Admin.GalmeRenIntroduction", introDuction.Name, introDuction.Description, introDuction.Body);
        }

        protected virtual async Task AddPurposeOfContractAsync(int galmeRenPurposeOfContractId)
        {
            var purposeOfContract = galmeRenPurposeOfContractId > 0 ? await Resolve<IGalmeRenPurposeOfContractService>().GetGalmeRenPurposeOfContractByIdAsync(galmeRenPurposeOfContractId) : null;
            if (purposeOfContract != null)
                await AddArticleAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_purposeofcontract", purposeOfContract.Name, purposeOfContract.Description, purposeOfContract.Body);
        }

        protected virtual async Task AddContractValueAsync(int galmeRenContractValueId)
        {
            // The service is resolved once into a variable because both the value and its
            // instalment details come from it.
            var galmeRenContractValueService = Resolve<IGalmeRenContractValueService>();
            var contractValue = galmeRenContractValueId > 0 ? await galmeRenContractValueService.GetGalmeRenContractValueByIdAsync(galmeRenContractValueId) : null;
            if (contractValue == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value", contractValue.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords", contractValue.Description);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Common.Body", contractValue.Body);
            // The three amounts and the written price are printed as stored; nothing here
            // recomputes the total from the sum and the tax.
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.SumWithoutTax", contractValue.SumWithoutTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.Tax", contractValue.Tax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.TotalWithTax", contractValue.TotalWithTax);
            await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value.WrittenPrice", contractValue.WrittenPrice);

            var details = await galmeRenContractValueService.GetGalmeRenContractValueDetailsByGalmeRenContractValueIdAsync(contractValue.Id);
            var number = 0;
            // Instalments are sorted by PayOrder, and Id breaks ties so the order is stable. For
            // example, PayOrder 2 with Id 5, PayOrder 1 with Id 9 and PayOrder 1 with Id 3 print
            // as 1. Id 3, 2. Id 9, 3. Id 5.
            foreach (var detail in details.OrderBy(d => d.PayOrder).ThenBy(d => d.Id))
            {
                // The pre-increment numbers the lines from 1, and the item's fields below use
                // ItemIndent so they sit under its numbered line.
                AddLine($"{++number}. {await LabelledAsync("Plugins.FenriNia.Ixtetia.Admin.Name", detail.Name)}");
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentPercentage", detail.PaymentPercentage, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.Payment", detail.Payment, ItemIndent);
                await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_value_detail.PaymentCondition", detail.PaymentCondition, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.DueDate", detail.DueDate, ItemIndent);
                await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaidOff", detail.PaidOff, ItemIndent);
                // The payment date and receipt number appear only for paid instalments; an unpaid
                // one shows just its PaidOff value.
                if (detail.PaidOff)
                {
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PayOffDate", detail.PayOffDate, ItemIndent);
                    await AddFieldAsync("Plugins.FenriNia.Ixtetia.Admin.StageDetail.PaymentReceiptNumber", detail.PaymentReceiptNumber, ItemIndent);
                }
            }
        }

        protected virtual async Task AddGeneralConditionAsync(int galmeRenGeneralConditionId)
        {
            var generalCondition = galmeRenGeneralConditionId > 0 ? await Resolve<IGalmeRenGeneralConditionService>().GetGalmeRenGeneralConditionByIdAsync(galmeRenGeneralConditionId) : null;
            if (generalCondition == null)
                return;

            await AddSectionAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_generalcondition", generalCondition.Name);
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Fields.DescriptionWithKeyWords", generalCondition.Description);
            // Unlike AddArticleAsync, this section puts the description under the
            // DescriptionWithKeyWords label and prints FullDescription under the plain Description
            // label.
            await AddTextAsync("Plugins.FenriNia.Ixtetia.Admin.Description", generalCondition.FullDescription);

            var details = await Resolve<IGalmeRenGeneralConditionDetailService>().GetGalmeRenGeneralConditionDetailsByGalmeRenGeneralConditionIdAsync(generalCondition.Id);
            var number = 0;
            // Condition lines keep the order in which the service returns them, numbered from 1,
            // and each one goes through ToPlainText before it is added.
            foreach (var detail in details)
                AddLine($"{++number}. {ToPlainText(detail.GeneralCondition)}");
        }

        protected virtual async Task AddContractCopyAsync(int galmeRenContractCopyId)
        {
            var contractCopy = galmeRenContractCopyId > 0 ? await Resolve<IGalmeRenContractCopyService>().GetGalmeRenContractCopyByIdAsync(galmeRenContractCopyId) : null;
            if (contractCopy != null)
                await AddArticleAsync("Plugins.FenriNia.Ixtetia.Admin.galmeren_contract_copy", contractCopy.Name, contractCopy.Description, contractCopy.Body);
        }

        #endregion
    }
}
