/*
 * A scheduled job that fetches due-date entries from the IGalmeRenContractValueService and sends a
 * payment due date notification for each one through the support request message service. The
 * detail, customer, store id and contract number come from each entry, and the default admin
 * language id from localization settings is passed for every entry alike.
 */
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using Nop.Services.ScheduleTasks;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks
{
    public class InformCustomerPaymentDueDate : IScheduleTask
    {
        private readonly IGalmeRenContractValueService _galmeRenContractValueService;
        private readonly SupportRequestsMessageService _supportRequestsMessageService;        
        private readonly LocalizationSettings _localizationSettings;

        public InformCustomerPaymentDueDate(SupportRequestsMessageService supportRequestsMessageService, LocalizationSettings localizationSettings, IGalmeRenContractValueService galmeRenContractValueService)
        {
            _supportRequestsMessageService = supportRequestsMessageService;
            _localizationSettings = localizationSettings;
            _galmeRenContractValueService = galmeRenContractValueService;
        }

        public virtual async Task ExecuteAsync()
        {
            // An empty result means no messages are sent on this run.
            var projection = await _galmeRenContractValueService.InformCustomerPaymentDueDate();
            foreach (var item in projection)
            {
                // Each send is awaited in turn, so a failure here stops the remaining entries from
                // being notified.
                await _supportRequestsMessageService.SendNotifyCustomerPaymentDueDateAsync(item.ContractValueDetail, _localizationSettings.DefaultAdminLanguageId, item.Customer, item.StoreId, item.ContractNum);
            }
        }
    }
}
