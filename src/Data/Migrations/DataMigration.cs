/*
 * Seeds the plugin's e-mail message templates and scheduled tasks into the nopCommerce database
 * when this data migration runs. Up takes query handles for the MessageTemplate and ScheduleTask
 * tables and reads the email account settings once. It then runs a series of guarded inserts: a
 * row is inserted only when no row with the same name exists yet. Every inserted template is
 * active and bound to the default email account. The only shared state is the injected data
 * provider and that settings object, and templates are seeded before tasks.
 */
using System;
using System.Linq;
using FluentMigrator;
using Nop.Core.Domain.Media;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Core.Infrastructure;
using Nop.Data;
using Nop.Data.Migrations;

namespace Nop.Plugin.FenriNia.Ixtetia.Data.Migrations
{
    /// <summary>
    /// Marks the class for nopCommerce migration discovery as a data migration of the update
    /// process type. FluentMigrator records applied migrations by the version taken from the first
    /// argument, so a migration with the same version is not run twice. If a changed version makes
    /// it run again, the name checks in Up keep it from inserting duplicates.
    /// </summary>
    [NopMigration("2023-09-20 12:19:09", "4.50.0", UpdateMigrationType.Data, MigrationProcessType.Update)]
    public class DataMigration : AutoReversingMigration
    {
        /// <summary>
        /// Data access for every read and insert in Up; set once by the constructor and never
        /// reassigned.
        /// </summary>
        private readonly INopDataProvider _dataProvider;
        /// <summary>
        /// The data provider comes from nopCommerce dependency injection when the migration runner
        /// builds this migration, so no other setup is needed before Up.
        /// </summary>
        public DataMigration(INopDataProvider dataProvider)
        {
            _dataProvider = dataProvider;
        }
        /// <summary>
        /// Inserts go straight through the data provider, one entity per call, with no surrounding
        /// transaction in this method. If an insert throws partway, earlier rows stay in place. A
        /// later run skips those rows by name and inserts only what is still missing, so the method
        /// is safe to run again.
        /// </summary>
        public override void Up()
        {
            // Only a query source is taken here; no rows are loaded. Each Any below becomes its
            // own database query against the table.
            var messageTemplates = _dataProvider.GetTable<MessageTemplate>();
            // Resolved through the service locator because only the data provider is injected.
            // DefaultEmailAccountId is read from this one settings object for every template
            // below, so all seeded templates send from the same account. Changing the default
            // account later does not update rows already inserted.
            var emailAccountSettings = EngineContext.Current.Resolve<EmailAccountSettings>();
            // The name is compared while ignoring letter case, so a stored template whose name
            // differs only in upper or lower case counts as present and is left as it is. Each Any
            // issues a fresh query, so a template inserted by an earlier block in this method is
            // already seen by later checks.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_that_technian_sign_maintenance_visit_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Values wrapped in percent signs are placeholders that the nopCommerce message
                // tokenizer replaces when a message is queued. Store and Customer tokens are
                // standard. The elev_maintenance_card_visits tokens are filled only if the sending
                // code adds tokens with those exact names. The link is built from %Store.URL%,
                // which ends with a slash, followed by an admin route and the visit Id.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_that_technian_sign_maintenance_visit_template",
                    Subject = "%Store.Name%.  تم عمل زيارة صيانة",
                    Body = "عزيزي %Customer.FullName%  " +
                        "نود إبلاغكم بأن قسم الصيانة قام بعمل صيانة يوم: " +
                        " %elev_maintenance_card_visits.VisitDate%" +
                        "  الساعة: " +
                        " %elev_maintenance_card_visits.VisitTime% نرجو التكرم بالإطلاع والتوقيع على <a href=\"%Store.URL%admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/%elev_maintenance_card_visits.Id%\"> الزيارة </a> ويسعدنا إبداء ملاحظاتكم على عمل فريق الصيانة شاكرين حسن تعاونكم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // The guard name and the Name property below are written out separately. Both must be
            // changed together, or each run inserts another copy.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_thanks_for_sign_maintenance_visit_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Plain text with only the customer name token and no link, so it needs no entity
                // tokens from the sender.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_thanks_for_sign_maintenance_visit_template",
                    Subject = "%Store.Name%.  نشكر لكم اهتمامكم وتوقيعكم على زيارة فريق الصيانة",
                    Body = "الأستاذ الفاضل: %Customer.FullName%   نشكر لكم اهتمامكم وتوقيعكم على زيارة فريق الصيانة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern; the name is what the sending code looks up, so renaming it here
            // alone breaks that lookup.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_owner_group_that_custome_sign_maintenance_visit_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The body uses the visit's own CustomerFullName token rather than
                // %Customer.FullName%, so the name shown comes from the visit tokens, not from the
                // customer the message is addressed to.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_owner_group_that_custome_sign_maintenance_visit_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على زيارة صيانة",
                    Body = " في يوم: " +
                    " %elev_maintenance_card_visits.VisitDate%" +
                    " قام العميل:" +
                    " %elev_maintenance_card_visits.CustomerFullName%" +
                    "  قام بالتوقيع على " +
                    " <a href=\"%Store.URL%admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/%elev_maintenance_card_visits.Id%\"> الزيارة </a> برجاء الدخول على الرابط",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Guarded the same way as the other templates; this name matches only itself.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_contract_group_that_custome_sign_maintenance_visit_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same subject and body as the template above under a different name, so the two
                // can be edited separately in the admin area.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_contract_group_that_custome_sign_maintenance_visit_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على زيارة صيانة",
                    Body = " في يوم: " +
                    " %elev_maintenance_card_visits.VisitDate%" +
                    " قام العميل:" +
                    " %elev_maintenance_card_visits.CustomerFullName%" +
                    "  قام بالتوقيع على " +
                    " <a href=\"%Store.URL%admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/%elev_maintenance_card_visits.Id%\"> الزيارة </a> برجاء الدخول على الرابط",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // A third template that shares that subject and body. Its name decides which one the
            // sender uses.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_maintenance_group_that_custome_sign_maintenance_visit_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Links to the same visit edit page as the two templates above, built from the
                // visit Id token.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_maintenance_group_that_custome_sign_maintenance_visit_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على زيارة صيانة",
                    Body = " في يوم: " +
                    " %elev_maintenance_card_visits.VisitDate%" +
                    " قام العميل:" +
                    " %elev_maintenance_card_visits.CustomerFullName%" +
                    "  قام بالتوقيع على " +
                    " <a href=\"%Store.URL%admin/ElevMaintenanceCard/ElevMaintenanceCardVisitsEditNoPopup/%elev_maintenance_card_visits.Id%\"> الزيارة </a> برجاء الدخول على الرابط",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // for instalment
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_to_pay_duedated_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The payment reminder needs three tokens that are not standard: the contract
                // number, the payment amount and the due date. Note that the contract number token
                // is written as contractNum, while later templates use CustomerFullName and Id on
                // the same prefix. Placeholders are matched by exact name, so the casing must
                // match what the sender adds.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_to_pay_duedated_instalment_template",
                    Subject = "%Store.Name%.  تذكرة بسداد دفعة مستحقة",
                    Body = "عزيزي %Customer.FullName%  " +
                        "نود تذكيركم بأن الدفعة الخاصة بالعقد رقم: " +
                        "%elev_contract.contractNum%" +
                        "  وبقيمة: " +
                        "%galmeren_contract_value_detail.Payment%" +
                        " ريال تستحق السداد بتاريخ: " +
                        "%galmeren_contract_value_detail.DueDate%" +
                        " نرجو التكرم بسداد الدفعة في أقرب وقت ممكن. شاكرين ومقدرين حسن تعاونكم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // The names in this group are matched against the same table as those above, so they
            // must not collide with any earlier name.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_ownergroup_that_customer_pay_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Takes the customer name from the galmeren_contract_value_detail tokens. The link
                // opens the instalment edit page by that detail's Id.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_ownergroup_that_customer_pay_instalment_template",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة",
                    Body = "%galmeren_contract_value_detail.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/GalmeRenContractValue/EditInstalment/%galmeren_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم للبداية المرحلة التالية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Guarded by name like the others.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_contractgroup_that_customer_pay_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Unlike the template above, the customer name comes from elev_contract tokens,
                // while the link still uses the galmeren_contract_value_detail Id. The sender must
                // therefore supply both token groups.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_contractgroup_that_customer_pay_instalment_template",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة",
                    Body = "%elev_contract.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/GalmeRenContractValue/EditInstalment/%galmeren_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم للبداية المرحلة التالية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_installgroup_that_customer_pay_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same text as the contract group template above; only the name differs.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_installgroup_that_customer_pay_instalment_template",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة",
                    Body = "%elev_contract.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/GalmeRenContractValue/EditInstalment/%galmeren_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم للبداية المرحلة التالية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_thanks_for_pay_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Plain thank-you text addressed through the standard customer name token, with no
                // link.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_thanks_for_pay_instalment_template",
                    Subject = "%Store.Name%.  نشكر لكم اهتمامكم وتسديكم للدفعة المستحقة",
                    Body = "الأستاذ الفاضل: %Customer.FullName%" +
                    "   نشكر لكم اهتمامكم وتسديكم للدفعة المستحقة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_maintenancegroup_that_customer_sign_receiptreport_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Holds no customer token. The only entity token is the receipt report Id inside
                // the link.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_maintenancegroup_that_customer_sign_receiptreport_template",
                    Subject = "%Store.Name%. إعلام للبداية في الصيانة المجانية لمصعد تم تسليمه للعميل",
                    Body = "السلام عليكم ورحمة الله وبركاته" +
                        " تم تسليم المصعد بموجب" +
                        " <a href=\"%Store.URL%admin/ElevReceiptReport/Edit/%elev_receipt_report.Id%\"> عقد التسليم </a>"+
                        " بالرجاء اتخاذ اللازم للبداية في الصيانة المجانية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_ownergroup_that_customer_sign_receiptreport_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The customer name and the link both come from the elev_receipt_report tokens.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_ownergroup_that_customer_sign_receiptreport_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على محضر الاستلام",
                    Body = "العميل:" +
                        " %elev_receipt_report.CustomerFullName%" +
                    " قام بالتوقيع على :  <a href=\"%Store.URL%admin/ElevReceiptReport/Edit/%elev_receipt_report.Id%\">محضر الاستلام</a>"+
                    " بالرجاء اتخاذ اللازم للبداية في الصيانة المجانية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_that_owner_sign_receiptreport_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Links to the EditForCustomer route rather than Edit, unlike the group
                // notifications that point at Edit.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_that_owner_sign_receiptreport_message_template",
                    Subject = "%Store.Name%.تم التوقيع على محضر الاستلام من قبل مالك الشركة",
                    Body = "%Customer.FullName%" +
                        " السلام عليكم: نود إعلامكم بأن مالك الشركة قام بالتوقيع" +
                        " على محضر الاستلام الخاص" +
                        "   <a href=\"%Store.URL%admin/ElevReceiptReport/EditForCustomer/%elev_receipt_report.Id%\">بالمصعد</a>" +
                        "برجاء الدخول على الرابط التالي لأجل التوقيع على محضر الاستلام",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_that_owner_signquote_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The subject starts with a space before %Store.Name%. That space is literal text
                // and stays in the sent subject.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_that_owner_signquote_message_template",
                    Subject = " %Store.Name% .قام المالك بالتوقيع على عرض السعر مرفق عرض السعر للاطلاع والتوقيع",
                    Body = "السلام عليكم ورحمة الله وبركاته برجاء الإطلاع على" +
                    "<a href=\"%Store.URL%admin/ElevQuote/EditForCustomer/%elev_quote.Id%\"> عرض السعر </a>" +
                    " بالضغط على الرابط والدخول على الموقع واختيار موافق",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // This name uses a dotted prefix style. It is still compared as one whole string,
            // ignoring case.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "elev_contract.customer_recieve_contract_for_approve_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Links to the admin Edit route of the contract, built from the elev_contract Id
                // token.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "elev_contract.customer_recieve_contract_for_approve_message_template",
                    Subject = "%Store.Name%. مرفق للاطلاع والتوقيع للاطلاع",
                    Body = "السلام عليكم ورحمة الله وبركاته برجاء الإطلاع على" +
                    "<a href=\"%Store.URL%admin/ElevContract/Edit/%elev_contract.Id%\"> العقد </a>" +
                    " بالضغط على الرابط والدخول على الموقع واختيار موافق",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_that_owner_signcontract_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Uses the EditForCustomer contract route, so the link opens the customer-facing
                // edit page.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_that_owner_signcontract_message_template",
                    Subject = "%Store.Name%.  تم التوقيع على العقد من قبل مالك الشركة",
                    Body = "%Customer.FullName%" +
                        " السلام عليكم: قام مالك الشركة بالتوقيع" +
                        " على  <a href=\"%Store.URL%admin/ElevContract/EditForCustomer/%elev_contract.Id%\">العقد</a>" +
                        " برجاء الضغط على الرابط والدخول على الموقع لتوقيع العقد",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_contractgroup_that_customer_signquote_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The link points to the quote edit page by the elev_quote Id, so the sender must
                // supply quote tokens, not contract tokens.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_contractgroup_that_customer_signquote_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على عرض السعر",
                    Body = "%elev_quote.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevQuote/Edit/%elev_quote.Id%\">العقد</a>"+
                        "برجاء اتخاذ اللازم لطلب الدفعة المقدمة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_ownergroup_that_customer_sign_quote_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same tokens and link as the template above; only the text after the link
                // differs.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_ownergroup_that_customer_sign_quote_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على عرض السعر",
                    Body = "%elev_quote.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevQuote/Edit/%elev_quote.Id%\">عرض السعر</a>" +
                        "برجاء اتخاذ اللازم لتجهيز العقد",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_ownergroup_that_customer_sign_contract_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Needs the elev_contract CustomerFullName and Id tokens from the sender.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_ownergroup_that_customer_sign_contract_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على العقد",
                    Body = "%elev_contract.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevContract/Edit/%elev_contract.Id%\">العقد</a>" +
                        "برجاء اتخاذ اللازم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_contractgroup_that_customer_signcontract_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same subject and body as the template above under a separate name.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_contractgroup_that_customer_signcontract_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على العقد",
                    Body = "%elev_contract.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevContract/Edit/%elev_contract.Id%\">العقد</a>" +
                        "برجاء اتخاذ اللازم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_installgroup_that_customer_sign_contract_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The body ends with a trailing space that stays part of the stored text.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_installgroup_that_customer_sign_contract_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على العقد",
                    Body = "%elev_contract.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevContract/Edit/%elev_contract.Id%\">العقد</a>" +
                        "برجاء اتخاذ اللازم للبداية في التركيب ",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_installgroup_that_customer_sign_contract_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_installgroup_that_customer_sign_contract_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على العقد",
                    Body = "%elev_contract.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevContract/Edit/%elev_contract.Id%\">العقد</a>" +
                        "برجاء اتخاذ اللازم للبداية في التركيب ",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            #region For Support request
            // The support request templates have English text, and their names use a dotted
            // prefix.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "support_request.SupportRequestReply", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The link target is the whole %support_request.Url% token rather than one built
                // from %Store.URL%, so the sender must supply a complete address in that token.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "support_request.SupportRequestReply",
                    Subject = "%Store.Name%. Support request has been replied",
                    Body = "Hello %Customer.FullName%! The <a href=\"%support_request.Url%\">support request</a> has been replied.",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "support_request.NewSupportRequest", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // No customer token. The link opens the admin support request page by the request
                // Id.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "support_request.NewSupportRequest",
                    Subject = "%Store.Name%. Support request has been created",
                    Body = "A new <a href=\"%Store.URL%admin/SupportRequestAdmin/Edit/%support_request.Id%\">support request</a> has been created.",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            #endregion
            // for maintenance
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "send_notify_contract_group_that_customer_pay_maintenance_instalment", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // This name has no _template suffix like most others. Lookups must use it exactly
                // as written, apart from letter case.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "send_notify_contract_group_that_customer_pay_maintenance_instalment",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة صيانة",
                    Body = "%elev_maintenance_contract_value_detail.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/ElevMaintenanceContractValue/EditInstalment/%elev_maintenance_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم ",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_thanks_for_pay_maintenance_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same text as the non-maintenance thank-you template, stored under its own name.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_thanks_for_pay_maintenance_instalment_template",
                    Subject = "%Store.Name%.  نشكر لكم اهتمامكم وتسديكم للدفعة المستحقة",
                    Body = "الأستاذ الفاضل: %Customer.FullName%" +
                    "   نشكر لكم اهتمامكم وتسديكم للدفعة المستحقة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_to_pay_duedated_maintenance_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Like the earlier reminder, but it takes the contract number, amount and due date
                // from the maintenance contract tokens. ContractNum is capitalised differently
                // from the earlier contractNum token.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_to_pay_duedated_maintenance_instalment_template",
                    Subject = "%Store.Name%.  تذكرة بسداد دفعة مستحقة",
                    Body = "عزيزي %Customer.FullName%  " +
                        "نود تذكيركم بأن الدفعة الخاصة بالعقد رقم: " +
                        "%elev_maintenance_contract.ContractNum%" +
                        "  وبقيمة: " +
                        "%elev_maintenance_contract_value_detail.Payment%" +
                        " ريال تستحق السداد بتاريخ: " +
                        "%elev_maintenance_contract_value_detail.DueDate%" +
                        " نرجو التكرم بسداد الدفعة في أقرب وقت ممكن. شاكرين ومقدرين حسن تعاونكم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_ownergroup_that_customer_pay_maintenance_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Same body as the maintenance payment template for the contract group above,
                // under a separate name.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_ownergroup_that_customer_pay_maintenance_instalment_template",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة",
                    Body = "%elev_maintenance_contract_value_detail.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/ElevMaintenanceContractValue/EditInstalment/%elev_maintenance_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم ",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_contractgroup_that_customer_pay_instalment_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_contractgroup_that_customer_pay_instalment_template",
                    Subject = "%Store.Name%.  العميل قام بسداد دفعة",
                    Body = "%elev_maintenance_contract_value_detail.CustomerFullName%" +
                    "  قام  :  <a href=\"%Store.URL%admin/GalmeRenContractValue/EditInstalment/%galmeren_contract_value_detail.Id%\">بسداد دفعة</a> الرجاء اتخاذ اللازم للبداية المرحلة التالية",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_customer_that_owner_sign_maintenance_contract_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Uses the maintenance contract EditForCustomer route, keyed by the
                // elev_maintenance_contract Id token.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_customer_that_owner_sign_maintenance_contract_message_template",
                    Subject = "%Store.Name%.تم التوقيع على عقد الصيانة من قبل مالك الشركة",
                    Body = "%Customer.FullName%" +
                        " السلام عليكم: نود إعلامكم بأن مالك الشركة قام بالتوقيع" +
                        " على عقد الصيانة الخاص" +
                        "   <a href=\"%Store.URL%admin/ElevMaintenanceContract/EditForCustomer/%elev_maintenance_contract.Id%\">بالمصعد</a>" +
                        "برجاء الدخول على الرابط التالي لأجل التوقيع على عقد الصيانة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_owner_group_that_customer_sign_maintenance_contract_message_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Links to the admin Edit route of the maintenance contract.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_owner_group_that_customer_sign_maintenance_contract_message_template",
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على عقد الصيانة",
                    Body = "%elev_maintenance_contract.CustomerFullName%" +
                        " قام بالتوقيع على  <a href=\"%Store.URL%admin/ElevMaintenanceContract/Edit/%elev_maintenance_contract.Id%\">عقد الصيانة</a>" +
                        "برجاء اتخاذ اللازم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            // Same guard pattern.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, "notify_maintenancegroup_that_customer_sign_maintenance_contract_template", StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Addresses no recipient token. The customer name inside the text comes from the
                // maintenance contract tokens.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = "notify_maintenancegroup_that_customer_sign_maintenance_contract_template",
                    Subject = "%Store.Name%. قام العميل بالتوقيع على عقد صيانة",
                    Body = "السلام عليكم ورحمة الله وبركاته" +
                        " قام العميل %elev_maintenance_contract.CustomerFullName%" +
                        " بالتوقيع على:  <a href=\"%Store.URL%admin/ElevMaintenanceContract/Edit/%elev_maintenance_contract.Id%\"> عقد الصيانة </a>" +
                        " بالرجاء اتخاذ اللازم لوضع المصعد في جدول الصيانة",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }

            // Sent to the contracts group when the customer signs a maintenance contract.
            if (!messageTemplates.Any(mt => string.Compare(mt.Name, IxtetiaDefaults.MAINTENANCE_CONTRACT_RECEIPT_SIGNED_TEMPLATE, StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The name comes from a shared constant, so the guard and the stored name cannot
                // drift apart here. Code that looks the template up through the same constant
                // stays in step with it.
                _dataProvider.InsertEntity(new MessageTemplate()
                {
                    Name = IxtetiaDefaults.MAINTENANCE_CONTRACT_RECEIPT_SIGNED_TEMPLATE,
                    Subject = "%Store.Name%.  العميل قام بالتوقيع على عقد الصيانة",
                    Body = "السلام عليكم ورحمة الله وبركاته" +
                        " قام العميل %elev_maintenance_contract.CustomerFullName%" +
                        " بالتوقيع على:  <a href=\"%Store.URL%admin/ElevMaintenanceContract/Edit/%elev_maintenance_contract.Id%\"> عقد الصيانة </a>" +
                        " برجاء اتخاذ اللازم",
                    IsActive = true,
                    EmailAccountId = emailAccountSettings.DefaultEmailAccountId
                });
            }
            #region ScheduleTask
            // A second query handle, used only for the three task checks below. Nothing is read
            // until Any runs.
            var scheduiletask = _dataProvider.GetTable<ScheduleTask>();
            // Tasks are matched by Name, ignoring case. An existing task keeps its interval and
            // enabled state; this migration never overwrites them.
            if (!scheduiletask.Any(st => string.Compare(st.Name, IxtetiaDefaults.DeleteSupportRequestsTaskName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                // Seconds is the run interval, so 30 means every half minute once the task is
                // enabled. Enabled is false, so the scheduler does not run it until an
                // administrator switches it on. Type holds the task class reference that the
                // scheduler uses to create the task. With StopOnError false, an exception does not
                // disable the task.
                _dataProvider.InsertEntity(new ScheduleTask()
                {
                    Name = IxtetiaDefaults.DeleteSupportRequestsTaskName,
                    Type = IxtetiaDefaults.DeleteSupportRequestsTaskType,
                    Seconds = 30,
                    Enabled = false,
                    StopOnError = false,
                    LastEnabledUtc = DateTime.UtcNow
                });
            }
            // Same guard pattern as the first task.
            if (!scheduiletask.Any(st => string.Compare(st.Name, IxtetiaDefaults.InformCustomerBeforeInstalmentDueDateTaskName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                // 86400 seconds is 24 × 60 × 60, so the task runs once a day. It is enabled at
                // once, and LastEnabledUtc records the moment of the migration.
                _dataProvider.InsertEntity(new ScheduleTask()
                {
                    Name = IxtetiaDefaults.InformCustomerBeforeInstalmentDueDateTaskName,
                    Type = IxtetiaDefaults.InformCustomerBeforeInstalmentDueDateTaskType,
                    Seconds = 86400,
                    Enabled = true,
                    StopOnError = false,
                    LastEnabledUtc = DateTime.UtcNow
                });
            }
            // Same guard pattern as the first task.
            if (!scheduiletask.Any(st => string.Compare(st.Name, IxtetiaDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskName, StringComparison.OrdinalIgnoreCase) == 0))
            {
                // The same daily interval and settings as the instalment reminder task, but this
                // one uses the maintenance task's name and type constants.
                _dataProvider.InsertEntity(new ScheduleTask()
                {
                    Name = IxtetiaDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskName,
                    Type = IxtetiaDefaults.InformCustomerBeforeMaintenanceInstalmentDueDateTaskType,
                    Seconds = 86400,
                    Enabled = true,
                    StopOnError = false,
                    LastEnabledUtc = DateTime.UtcNow
                });
            }
            #endregion
        }
    }
}
