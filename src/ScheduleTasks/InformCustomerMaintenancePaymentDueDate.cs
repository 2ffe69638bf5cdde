/*
 * A scheduled job that asks the maintenance contract value service for a list of due-date entries
 * and sends one notification per entry through the support request message service. Each entry
 * supplies the contract value detail, customer, store id and contract number that are passed on,
 * while the language id always comes from the default admin language in localization settings.
 * Sends run one after another, each awaited before the next starts.
 */
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Ixtetia.Services;
using Nop.Plugin.FenriNia.Ixtetia.Domain.DTO;
using Nop.Services.ScheduleTasks;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Ixtetia.ScheduleTasks
{
    public class InformCustomerMaintenancePaymentDueDate : IScheduleTask
    {
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly SupportRequestsMessageService _supportRequestsMessageService;
        private readonly LocalizationSettings _localizationSettings;

        public InformCustomerMaintenancePaymentDueDate(SupportRequestsMessageService supportRequestsMessageService, LocalizationSettings localizationSettings, IElevMaintenanceContractValueService elevMaintenanceContractValueService)
        {
            _supportRequestsMessageService = supportRequestsMessageService;
            _localizationSettings = localizationSettings;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
        }

        public virtual async Task ExecuteAsync()
        {
            var projection = await _elevMaintenanceContractValueService.InformCustomerMaintenancePaymentDueDate();
            foreach (var item in projection)
            {
                // An exception from one send leaves the loop, so the entries after it get no
                // message on that run.
                await _supportRequestsMessageService.SendNotifyCustomerMaintenancePaymentDueDateAsync(item.ContractValueDetail, _localizationSettings.DefaultAdminLanguageId, item.Customer, item.StoreId, item.ContractNum);
            }
        }
    }
}
