/*
 * Declares the plugin's permission records as public static fields and exposes them through
 * nopCommerce's IPermissionProvider contract. Each record pairs a display Name, mostly in Arabic,
 * with a SystemName key and a Category label used for grouping. GetPermissions returns a fresh
 * array of these records for nopCommerce to register. GetDefaultPermissions pairs the
 * administrators' system role name with an array of the same records, so that role receives them
 * by default. Both methods reference the same static instances, so each permission exists as one
 * shared object, and other code can pass these fields straight to permission checks.
 */
using System.Collections.Generic;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Ixtetia.Services
{
    /// <summary>
    /// Permission provider
    /// </summary>
    public class SupportRequestsPermissionProvider : IPermissionProvider
    {
        #region Fields

        #region Quotes Department

        /// <summary>
        /// Each initializer sets only Name, SystemName and Category, so every other
        /// PermissionRecord property keeps its default. nopCommerce identifies a permission by its
        /// SystemName string, not by the C# field name. Renaming a field therefore leaves stored
        /// data alone. Changing a SystemName string detaches the record from any row and role
        /// mapping already saved under the old key. All records in this quote block share the
        /// Category "QuotesOperations".
        /// </summary>
        public static readonly PermissionRecord ManageQuoteList = new() { Name = "استعراض عروض الأسعار", SystemName = "ManageQuoteList", Category = "QuotesOperations" };
        /// <summary>
        /// Listing, creating, editing, printing and deleting quotes each get their own record. A
        /// role can therefore be given, for example, the list record without the create record, and
        /// a check on one action never implies another.
        /// </summary>
        public static readonly PermissionRecord ManageQuoteCreate = new() { Name = "إنشاء عرض سعر", SystemName = "ManageQuoteCreate", Category = "QuotesOperations" };
        public static readonly PermissionRecord ManageQuoteEdit = new() { Name = "تعديل عرض سعر", SystemName = "ManageQuoteEdit", Category = "QuotesOperations" };
        /// <summary>
        /// Printing has its own key, so a role can print a quote without holding the edit or delete
        /// keys.
        /// </summary>
        public static readonly PermissionRecord ManageQuotePrint = new() { Name = "طباعة عرض السعر", SystemName = "ManageQuotePrint", Category = "QuotesOperations" };
        /// <summary>
        /// Deleting is a key of its own, separate from edit. Granting edit to a role does not let
        /// it pass a check against this record.
        /// </summary>
        public static readonly PermissionRecord ManageQuoteDelete = new() { Name = "حذف عرض سعر", SystemName = "ManageQuoteDelete", Category = "QuotesOperations" };
        /// <summary>
        /// Exporting a quote is a separate record from creating or editing a quote. A role may hold
        /// this key without ManageContractCreate from the contract block, or the reverse, because
        /// the code here sets up no link between records.
        /// </summary>
        public static readonly PermissionRecord ManageQuoteExportToContract = new() { Name = "التصدير لعقد", SystemName = "ManageQuoteExportToContract", Category = "QuotesOperations" };
        /// <summary>
        /// Its display Name is the same text as ManageContractSendManagerToSign further down. Only
        /// the SystemName and the Category tell the two apart. Anyone choosing a permission by its
        /// label sees two identical entries under different headings.
        /// </summary>
        public static readonly PermissionRecord ManageQuoteSendManagerToSign = new() { Name = "إرسال للمدير للتوقيع", SystemName = "ManageQuoteSendManagerToSign", Category = "QuotesOperations" };

        #endregion

        #region Contracts Department

        /// <summary>
        /// Every record from here to the end of the maintenance assay note block uses the Category
        /// "ContractOperations". That includes the installation contract, extension, elevator part,
        /// stage and maintenance contract groups, so they all sit under one heading even though
        /// their field prefixes differ.
        /// </summary>
        public static readonly PermissionRecord ManageContractList = new() { Name = "استعرض عقود التركيب", SystemName = "ManageContractList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractCreate = new() { Name = "إنشاء عقد تركيب", SystemName = "ManageContractCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractEdit = new() { Name = "تعديل عقد تركيب", SystemName = "ManageContractEdit", Category = "ContractOperations" };
        /// <summary>
        /// Printing a contract has its own key, just like printing a quote, and holding contract
        /// edit does not grant it.
        /// </summary>
        public static readonly PermissionRecord ManageContractPrint = new() { Name = "طباعة عقد التركيب", SystemName = "ManageContractPrint", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractDelete = new() { Name = "حذف عقد تركيب", SystemName = "ManageContractDelete", Category = "ContractOperations" };
        /// <summary>
        /// This record shares its display Name with ManageQuoteSendManagerToSign. The distinct
        /// SystemName and Category are what keep the two apart for checks and storage.
        /// </summary>
        public static readonly PermissionRecord ManageContractSendManagerToSign = new() { Name = "إرسال للمدير للتوقيع", SystemName = "ManageContractSendManagerToSign", Category = "ContractOperations" };
        /// <summary>
        /// This list record belongs with the receipt-report create, edit, print and delete records
        /// below it. Both methods still return it, but further down their arrays, after the
        /// maintenance assay records, rather than next to these siblings.
        /// </summary>
        public static readonly PermissionRecord ManageContractListRecipeReport = new() { Name = "استعراض محضر استلام", SystemName = "ManageContractListRecipeReport", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractCreateRecipeReport = new() { Name = "إنشاء محضر استلام", SystemName = "ManageContractCreateRecipeReport", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractEditRecipeReport = new() { Name = "تعديل محضر استلام", SystemName = "ManageContractEditRecipeReport", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractPrintRecipeReport = new() { Name = "طباعة محضر استلام", SystemName = "ManageContractPrintRecipeReport", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractDeleteRecipeReport = new() { Name = "حذف محضر استلام", SystemName = "ManageContractDeleteRecipeReport", Category = "ContractOperations" };
        /// <summary>
        /// Contract payments use a single record rather than a create, edit and delete split. One
        /// grant therefore covers whatever checks the calling code makes against this key.
        /// </summary>
        public static readonly PermissionRecord ManageContractPayments = new() { Name = "تسديد دفعة عقد تركيب", SystemName = "ManageContractPayments", Category = "ContractOperations" };

        /// <summary>
        /// The contract-extension group has five records: list, create, edit, delete and print.
        /// They are declared and listed in the methods' arrays in that same order.
        /// </summary>
        public static readonly PermissionRecord ManageContractExtensionList = new() { Name = "استعراض ملاحق عقود التركيب", SystemName = "TalnotraQuote", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionCreate = new() { Name = "إنشاء ملحق عقد تركيب", SystemName = "ManageContractExtensionCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionEdit = new() { Name = "تعديل ملحق عقد تركيب", SystemName = "ManageContractExtensionEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionDelete = new() { Name = "حذف ملحق عقد تركيب", SystemName = "ManageContractExtensionDelete", Category = "ContractOperations" };
        /// <summary>
        /// Extension printing is a separate key from contract printing on ManageContractPrint. A
        /// role with one can pass checks against that record only.
        /// </summary>
        public static readonly PermissionRecord ManageContractExtensionPrint = new() { Name = "طباعة ملحق عقد تركيب", SystemName = "ManageContractExtensionPrint", Category = "ContractOperations" };


        /// <summary>
        /// The extension-value group splits into list, create, edit and delete, with no print
        /// record, unlike the extension group above it.
        /// </summary>
        public static readonly PermissionRecord ManageContractExtensionValueList = new() { Name = "استعراض اسعار ملاحق العقود", SystemName = "ManageContractExtensionValueList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionValueCreate = new() { Name = "إنشاء سعر لملحق عقد تركيب", SystemName = "ManageContractExtensionValueCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionValueEdit = new() { Name = "تعديل سعر لملحق عقد تركيب", SystemName = "ManageContractExtensionValueEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionValueDelete = new() { Name = "حذف سعر لملحق عقد تركيب", SystemName = "ManageContractExtensionValueDelete", Category = "ContractOperations" };

        /// <summary>
        /// Payments against an extension value have their own create, edit and delete keys. These
        /// are independent of ManageContractPayments, which is a single record for contract
        /// payments.
        /// </summary>
        public static readonly PermissionRecord ManageContractExtensionValuePaymentCreate = new() { Name = "إنشاء دفعة من سعر ملحق عقد تركيب", SystemName = "ManageContractExtensionValuePaymentCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionValuePaymentEdit = new() { Name = "تعديل دفعة ملحق عقد تركيب", SystemName = "ManageContractExtensionValuePaymentEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageContractExtensionValuePaymentDelete = new() { Name = "حذف دفعة ملحق عقد تركيب", SystemName = "ManageContractExtensionValuePaymentDelete", Category = "ContractOperations" };


        public static readonly PermissionRecord ManageElevatorCollectExternalDoors = new() { Name = "إنشاء وتعديل وحذف الأبواب الخارجية", SystemName = "ManageElevatorCollectExternalDoors", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectHookAndGuids = new() { Name = "إنشاء وتعديل وحذف الدلائل والتعليق", SystemName = "ManageElevatorCollectHookAndGuids", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectInternalPlat = new() { Name = "إنشاء وتعديل وحذف اللوحات الداخلية", SystemName = "ManageElevatorCollectInternalPlat", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectExternalPlat = new() { Name = "إنشاء وتعديل وحذف اللوحات الخارجية", SystemName = "ManageElevatorCollectExternalPlat", Category = "ContractOperations" };
        /// <summary>
        /// One key for emergency and security devices. A check against it cannot tell apart the
        /// actions the calling code performs on them.
        /// </summary>
        public static readonly PermissionRecord ManageElevatorCollectEmergencyAndSecurity = new() { Name = "إنشاء وتعديل وحذف أجهزة الطوارئ والأمان", SystemName = "ManageElevatorCollectEmergencyAndSecurity", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectCabins = new() { Name = "إنشاء وتعديل وحذف الكبائن", SystemName = "ManageElevatorCollectCabins", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectAdditionalWork = new() { Name = "إنشاء وتعديل وحذف الأعمال الإضافية", SystemName = "ManageElevatorCollectAdditionalWork", Category = "ContractOperations" };
        /// <summary>
        /// Elevator records follow the four-way list, create, edit and delete split. Holding the
        /// list key alone is enough for any check made only against ManageElevatorCollectList.
        /// </summary>
        public static readonly PermissionRecord ManageElevatorCollectList = new() { Name = "استعراض قائمة المصاعد", SystemName = "ManageElevatorCollectList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectCreate = new() { Name = "إنشاء وتعريف مصعد", SystemName = "ManageElevatorCollectCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectEdit = new() { Name = "تعديل مصعد", SystemName = "ManageElevatorCollectEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageElevatorCollectDelete = new() { Name = "حذف مصعد", SystemName = "ManageElevatorCollectDelete", Category = "ContractOperations" };

        /// <summary>
        /// Installation stages get the four-way split. Their keys are distinct from the
        /// Talnotra-prefixed stage records in the "Contracts and Sales Department" category, so
        /// granting one set does not grant the other.
        /// </summary>
        public static readonly PermissionRecord ManageInstallStageList = new() { Name = "استعراض مراحل التركيب", SystemName = "ManageInstallStageList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageInstallStageCreate = new() { Name = "انشاء مرحلة تركيب", SystemName = "ManageInstallStageCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageInstallStageEdit = new() { Name = "تعديل مرحلة تركيب", SystemName = "ManageInstallStageEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageInstallStageDelete = new() { Name = "حذف مرحلة تركيب", SystemName = "ManageInstallStageDelete", Category = "ContractOperations" };

        /// <summary>
        /// Material requests for a stage use their own four keys, separate from the maintenance
        /// material request records. This keeps installation and maintenance requests apart for
        /// role grants.
        /// </summary>
        public static readonly PermissionRecord ManageStageRequestMaterialList = new() { Name = "استعراض طلبات المواد لمرحلة تركيب", SystemName = "ManageStageRequestMaterialList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageRequestMaterialCreate = new() { Name = "إضافة طلب مواد مرحلة", SystemName = "ManageStageRequestMaterialCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageRequestMaterialEdit = new() { Name = "تعديل طلب مواد مرحلة", SystemName = "ManageStageRequestMaterialEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageRequestMaterialDelete = new() { Name = "حذف طلب مواد مرحلة", SystemName = "ManageStageRequestMaterialDelete", Category = "ContractOperations" };

        /// <summary>
        /// The stop-reason and resume-reason records each fold several actions into one key, as
        /// their SystemNames show. Splitting them later would need new SystemNames and fresh role
        /// grants, because existing grants are stored against these keys.
        /// </summary>
        public static readonly PermissionRecord ManageStageStopReasonListCreateDelete = new() { Name = "استعراض وإضافة وتعديل أسباب توقف مراحل التركيب", SystemName = "ManageStageStopReasonListCreateDelete", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageStopResumeReasonListCreateDelete = new() { Name = "استعراض وإضافة وتعديل أسباب إعادة تشغيل المراحل", SystemName = "ManageStageStopResumeReasonListCreateDelete", Category = "ContractOperations" };

        public static readonly PermissionRecord ManageStageStopsList = new() { Name = "استعراض توقيفات المراحل", SystemName = "ManageStageStopsList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageStopsCreate = new() { Name = "إضافة توقيف لمرحلة", SystemName = "ManageStageStopsCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageStopsEdit = new() { Name = "تعديل توقيف مرحلة", SystemName = "ManageStageStopsEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageStopsDelete = new() { Name = "حذف توقيف لمرحلة", SystemName = "ManageStageDelete", Category = "ContractOperations" };

        /// <summary>
        /// Stage resumes mirror the stops group with list, create, edit and delete keys. They are
        /// independent of ManageStageRegisterResume and ManageInstallationsStageResume, which are
        /// separate records with their own keys.
        /// </summary>
        public static readonly PermissionRecord ManageStageResumeList = new() { Name = "استعراض إعادات تشغيل المراحل", SystemName = "ManageStageResumeList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageResumeCreate = new() { Name = "إضافة إعادة تشغيل لمرحلة", SystemName = "ManageStageResumeCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageResumeEdit = new() { Name = "تعديل إعادة تشغيل مرحلة", SystemName = "ManageStageResumeEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStageResumeDelete = new() { Name = "حذف إعادة تشغيل لمرحلة", SystemName = "ManageStageResumeDelete", Category = "ContractOperations" };

        /// <summary>
        /// Stage names, stop names and door types are lookup lists that each get one record
        /// covering their management. This one key is what any check for these lists must use.
        /// </summary>
        public static readonly PermissionRecord ManageStageNameList = new() { Name = "استعراض وإضافة وتعديل وحذف أسماء المراحل", SystemName = "ManageStageNameList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageStopsListCreateDelete = new() { Name = "استعراض وإضافة وتعديل وحذف أسماء الوقفات", SystemName = "ManageStopsListCreateDelete", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageDoorTypesListCreateDelete = new() { Name = "استعراض وإضافة وتعديل وحذف أنواع الأبواب", SystemName = "ManageDoorTypesListCreateDelete", Category = "ContractOperations" };


        #region Maintenance Contracts 

        /// <summary>
        /// Although these records sit in a maintenance region, their Category is still
        /// "ContractOperations". They appear under the same heading as the installation contract
        /// records, not under "Maintenance Department".
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractList = new() { Name = "استعراض عقود الصيانة", SystemName = "ManageMaintenanceContractList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCreate = new() { Name = "إنشاء عقد صيانة", SystemName = "ManageMaintenanceContractCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractEdit = new() { Name = "تعديل عقد صيانة", SystemName = "ManageMaintenanceContractEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractDelete = new() { Name = "حذف عقد صيانة", SystemName = "ManageMaintenanceContractDelete", Category = "ContractOperations" };
        /// <summary>
        /// Printing a maintenance contract is separate from ManageContractPrint. A role needs this
        /// exact key for checks made against maintenance contract printing.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractPrint = new() { Name = "طباعة عقد صيانة", SystemName = "ManageMaintenanceContractPrint", Category = "ContractOperations" };
        /// <summary>
        /// Signing follows the same pattern as quotes and contracts: one record per document type.
        /// The three keys are unrelated to each other for authorization.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractSendManagerForSign = new() { Name = "إرسال عقد الصيانة للمدير للتصديق", SystemName = "ManageMaintenanceContractSendManagerForSign", Category = "ContractOperations" };

        /// <summary>
        /// Contract values are managed through a single combined key, unlike the extension values,
        /// which are split four ways.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractValueListCreateDelete = new() { Name = "استعراض وإضافة وحذف أسعار عقود الصيانة", SystemName = "ManageMaintenanceContractValueListCreateDelete", Category = "ContractOperations" };

        // Maintenance Contracts Certificate

        public static readonly PermissionRecord ManageMaintenanceContractWarrentyMaintenanceCertificateList = new() { Name = "استعراض شهادات الضمان", SystemName = "ManageMaintenanceContractWarrentyMaintenanceCertificateList", Category = "ContractOperations" };
        /// <summary>
        /// The warranty certificate group has list, create, edit, delete and print records. The
        /// list record is declared just above this line and is returned first in both methods'
        /// arrays.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractWarrentyMaintenanceCertificateCreate = new() { Name = "إنشاء شهادة ضمان", SystemName = "ManageMaintenanceContractWarrentyMaintenanceCertificateCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractWarrentyMaintenanceCertificateEdit = new() { Name = "تعديل شهادة ضمان", SystemName = "ManageMaintenanceContractWarrentyMaintenanceCertificateEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractWarrentyMaintenanceCertificateDelete = new() { Name = "حذف شهادة ضمان", SystemName = "ManageMaintenanceContractWarrentyMaintenanceCertificateDelete", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractWarrentyMaintenanceCertificatePrint = new() { Name = "طباعة شهادة ضمان", SystemName = "ManageMaintenanceContractWarrentyMaintenanceCertificatePrint", Category = "ContractOperations" };
        /// <summary>
        /// The installment payment record is declared among the certificate records and kept there
        /// in both arrays. Its position has no bearing on what it guards, since records are
        /// independent of their neighbours.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractPayInstallment = new() { Name = "تسديد دفعة عقد صيانة", SystemName = "ManageMaintenanceContractPayInstallment", Category = "ContractOperations" };

        /// <summary>
        /// Maintenance cards have five card-level keys followed by three visit-level keys. A role
        /// can therefore manage visits on a card without holding card edit, or the reverse.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractCardList = new() { Name = "استعراض كروت الصيانة", SystemName = "ManageMaintenanceContractCardList", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardCreate = new() { Name = "إنشاء كارت صيانة", SystemName = "ManageMaintenanceContractCardCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardEdit = new() { Name = "تعديل كارت صيانة", SystemName = "ManageMaintenanceContractCardEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardDelete = new() { Name = "حذف كارت صيانة", SystemName = "ManageMaintenanceContractCardDelete", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardPrint = new() { Name = "طباعة كارت صيانة", SystemName = "ManageMaintenanceContractCardPrint", Category = "ContractOperations" };
        /// <summary>
        /// These visit records are separate keys from ManageMaintenanceVisit in the "Maintenance
        /// Department" category. Granting either does not satisfy a check against the other.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContractCardCreateVisit = new() { Name = "إنشاء زيارة", SystemName = "ManageMaintenanceContractCardCreateVisit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardEditVisit = new() { Name = "تعديل زيارة", SystemName = "ManageMaintenanceContractCardEditVisit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceContractCardDeleteVisit = new() { Name = "حذف زيارة", SystemName = "ManageMaintenanceContractCardDeleteVisit", Category = "ContractOperations" };

        // Maintenance Material Request

        public static readonly PermissionRecord ManageMaintenanceMaterialRequestList = new() { Name = "استعراض طلبات المواد لمصاعد الصيانة", SystemName = "ManageMaintenanceMaterialRequestList", Category = "ContractOperations" };
        /// <summary>
        /// The material request records for maintenance elevators are split four ways. The list
        /// record is declared on the line above and is returned ahead of this one in both arrays.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestCreate = new() { Name = "إضافة طلب مواد لمصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestEdit = new() { Name = "تعديل طلب مواد لمصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestDelete = new() { Name = "حذف طلب مواد لمصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestDelete", Category = "ContractOperations" };

        /// <summary>
        /// Actions on individual items inside a material request have their own add, edit and
        /// delete keys. A role can thus change a request's lines without
        /// ManageMaintenanceMaterialRequestEdit on the request itself.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestAddProduct = new() { Name = "إضافة مادة لطلب مواد مصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestAddProduct", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestEditProduct = new() { Name = "تعديل مادة في طلب مواد مصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestEditProduct", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceMaterialRequestDeleteProduct = new() { Name = "حذف مادة من طلب مواد مصعد صيانة", SystemName = "ManageMaintenanceMaterialRequestDeleteProduct", Category = "ContractOperations" };

        // Maintenance Status Report 

        public static readonly PermissionRecord ManageMaintenanceStatusReportList = new() { Name = "استعراض تقارير حالات المصاعد", SystemName = "ManageMaintenanceStatusReportList", Category = "ContractOperations" };
        /// <summary>
        /// Elevator status reports use the four-way split. These keys are separate from
        /// ManageMaintenanceElevStatusReport in the maintenance department block.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceStatusReportCreate = new() { Name = "إضافة تقرير حالة مصعد", SystemName = "ManageMaintenanceStatusReportCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceStatusReportEdit = new() { Name = "تعديل تقرير حالة مصعد", SystemName = "ManageMaintenanceStatusReportEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceStatusReportDelete = new() { Name = "حذف تقرير حالة مصعد", SystemName = "ManageMaintenanceStatusReportDelete", Category = "ContractOperations" };

        // Maintenance Assay 

        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayList = new() { Name = "استعراض مقايسات قطع الغيار", SystemName = "ManageMaintenanceChangedPartsAssayList", Category = "ContractOperations" };
        /// <summary>
        /// In both methods' arrays the assay edit record is listed under the assay note comment
        /// rather than with create and delete. Both arrays still include it, so its placement only
        /// affects where a reader finds it.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayCreate = new() { Name = "إضافة مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayEdit = new() { Name = "تعديل مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayDelete = new() { Name = "حذف مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayDelete", Category = "ContractOperations" };

        // Maintenance Assay Note

        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayNoteList = new() { Name = "استعراض اشتراطات مقايسات قطع الغيار", SystemName = "ManageMaintenanceChangedPartsAssayNoteList", Category = "ContractOperations" };
        /// <summary>
        /// The assay note records repeat the four-way split for notes attached to assays. The list
        /// record is declared on the line above.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayNoteCreate = new() { Name = "إضافة اشتراطات مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayNoteCreate", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayNoteEdit = new() { Name = "تعديل اشتراطات مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayNoteEdit", Category = "ContractOperations" };
        public static readonly PermissionRecord ManageMaintenanceChangedPartsAssayNoteDelete = new() { Name = "حذف اشتراطات مقايسة قطع غيار", SystemName = "ManageMaintenanceChangedPartsAssayNoteDelete", Category = "ContractOperations" };

        #endregion


        /// <summary>
        /// From here the records leave the per-action pattern. Categories change to
        /// department-style labels and several Names are English. This key has no "Talnotra" prefix
        /// while the next one does, so searches and checks must use each SystemName exactly as
        /// written.
        /// </summary>
        public static readonly PermissionRecord ManageSignContractQuoteInstalmentsReceiptReport = new() { Name = "Admin area. Manage Sign Contract, Quote, Instalments and ReceiptReport", SystemName = "SignContractQuoteInstalmentsReceiptReport", Category = "GeneralEnteries" };
        /// <summary>
        /// The field name drops the "Talnotra" prefix that its SystemName carries. Code refers to
        /// the field, while storage and role mappings use the prefixed string.
        /// </summary>
        public static readonly PermissionRecord ManageGeneralEnteries = new() { Name = "Admin area. Manage General Tables Enteries", SystemName = "TalnotraManageGeneralEnteries", Category = "GeneralEnteries" };

        public static readonly PermissionRecord ManageSupportRequests = new() { Name = "Admin area. Manage support requests", SystemName = "TalnotraManageSupportRequests", Category = "SupportRequests" };


        /// <summary>
        /// The records from here to ManageQuotesGroup all use the Category "Contracts and Sales
        /// Department". Most carry the "Talnotra" prefix on their SystemName. They are separate
        /// keys from the operation records above; for example, ManageContractsItem and
        /// ManageContractList do not imply each other.
        /// </summary>
        public static readonly PermissionRecord ManageQuotesContracts = new() { Name = "عنصر قائمة مجموعة العقود والمبيعات", SystemName = "TalnotraManageQuotesContracts", Category = "Contracts and Sales Department" };

        #region ManageStages

        /// <summary>
        /// This stage block parallels the ManageInstallStage* and ManageStage* operation records
        /// but uses different keys and a different category. Code checking a stage screen must test
        /// whichever of the two records it intends to.
        /// </summary>
        public static readonly PermissionRecord ManageStages = new() { Name = "مراحل التركيب تحت مجموعة التركيبات", SystemName = "TalnotraManageStages", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageMaterialsRequisition = new() { Name = "طلب مواد مرحلة تحت مجموعة التركيبات", SystemName = "TalnotraManageStageMaterialsRequisition", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageStopReason = new() { Name = "أسباب توقف مراحل التركيب تحت مجموعة التركيبات", SystemName = "TalnotraManageStageStopReason", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageResumeReason = new() { Name = "أسباب إعادة تشغيل مرحلة تحت مجموعة التركيبات", SystemName = "TalnotraManageStageResumeReson", Category = "Contracts and Sales Department" };
        /// <summary>
        /// Registering a stage stop here is a different key from ManageStageStopsCreate. A role
        /// granted only one of them passes only checks made against that one.
        /// </summary>
        public static readonly PermissionRecord ManageStageRegisterStop = new() { Name = "إيقاف مرحلة تحت مجموعة التركيبات", SystemName = "TalnotraManageStageRegisterStop", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageRegisterResume = new() { Name = "إعادة تشغيل مرحلة تحت مجموعة التركيبات", SystemName = "TalnotraManageStageRegisterResume", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageName = new() { Name = "أسماء المراحل تحت مجموعة التركيبات", SystemName = "TalnotraManageStageName", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageStopName = new() { Name = "أسماء الوقفات تحت مجموعة التركيبات", SystemName = "TalnotraManageStageStopName", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageStageDoorName = new() { Name = "أنواع الأبواب تحت مجموعة التركيبات", SystemName = "TalnotraManageStageDoorName", Category = "Contracts and Sales Department" };


        #endregion


        /// <summary>
        /// The contract-group records distinguish a group entry from the items beneath it. Holding
        /// the group key gives no access to checks made against the contract, receipt or payment
        /// item keys.
        /// </summary>
        public static readonly PermissionRecord ManageContractsGroup = new() { Name = "عنصر قائمة مجموعة العقود تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageContractsGroup", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageContractsItem = new() { Name = "عنصر قائمة العقود تحت مجموعة العقود", SystemName = "TalnotraManageContractsItem", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageReceiptReportItem = new() { Name = "عنصر قائمة محضر استلام تحت عنصر مجموعة العقود", SystemName = "TalnotraManageReceiptReportItem", Category = "Contracts and Sales Department" };
        /// <summary>
        /// The field ends in "Item" but its SystemName does not, so the stored key is the shorter
        /// string.
        /// </summary>
        public static readonly PermissionRecord ManagePayInstalmentItem = new() { Name = "عنصر قائمة تسديد دفعة تحت عنصر مجموعة العقود", SystemName = "TalnotraManagePayInstalment", Category = "Contracts and Sales Department" };

        /// <summary>
        /// The extension group, item and value item records have SystemNames that follow a
        /// "TalnotraContract..." pattern without "Manage". Only the exact strings matter for
        /// storage and lookup.
        /// </summary>
        public static readonly PermissionRecord ManageContractExtensionGroup = new() { Name = "عنصر قائمة ملحق العقد تحت عنصر مجموعة العقود", SystemName = "TalnotraContractExtensionGroup", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageContractExtensionItem = new() { Name = "عنصر قائمة ملاحق العقود تحت عنصر مجموعة ملحق العقد وسعره", SystemName = "TalnotraContractExtensionItem", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageContractExtensionValueItem = new() { Name = "عنصر قائمة سعر ملحق العقد العقد تحت مجموعة ملحق العقد", SystemName = "TalnotraContractExtensionValueItem", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageElevatorBuildingGroup = new() { Name = "عنصر قائمة ملاحق العقود تحت عنصر مجموعة ملحق العقد وسعره", SystemName = "TalnotraManageElevatorBuildingGroup", Category = "Contracts and Sales Department" };


        /// <summary>
        /// These elevator part records mirror the ManageElevatorCollect* operation records under a
        /// different category and prefix. The two sets are unrelated keys, so a role may need both,
        /// depending on which record each check uses.
        /// </summary>
        public static readonly PermissionRecord ManageExternalDoor = new() { Name = "الأبواب الخارجية تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageExternalDoor", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageGuidsAndHook = new() { Name = "الدلائل والتعليق تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageGuidsAndHook", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageInternalPlate = new() { Name = "اللوحات الداخلية تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageInternalPlate", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageExternalPlate = new() { Name = "اللوحات الخارجية تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageExternalPlate", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageEmergencySecurity = new() { Name = "أجهزة الطوارئ والأمان تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageEmergencySecurity", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageCabin = new() { Name = "عنصر قائمة الكبائن تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageCabin", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageAdditionalWork = new() { Name = "الأعمال الإضافية تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageAdditionalWork", Category = "Contracts and Sales Department" };
        /// <summary>
        /// The elevator record closes the parts block. In GetDefaultPermissions it is listed after
        /// ManageQuotesGroup rather than before it, which changes only iteration order, not which
        /// records are granted.
        /// </summary>
        public static readonly PermissionRecord ManageElevator = new() { Name = "المصعد تحت مجموعة تجميع مصعد تحت مجموعة العقود والمبيعات", SystemName = "TalnotraManageElevator", Category = "Contracts and Sales Department" };



        /// <summary>
        /// Quote group record for the "Contracts and Sales Department" category. It is separate
        /// from the ManageQuote* operation keys in "QuotesOperations".
        /// </summary>
        public static readonly PermissionRecord ManageQuotesGroup = new() { Name = "عنصر قائمة مجموعة عروض الأسعار", SystemName = "TalnotraManageQuotesGroup", Category = "Contracts and Sales Department" };
        public static readonly PermissionRecord ManageQuotesItem = new() { Name = "عنصر قائمة عروض الأسعار تحت مجموعة عروض الأسعار", SystemName = "TalnotraManageQuotesItem", Category = "Contracts and Sales Department" };


        /// <summary>
        /// The maintenance department records use English Names and the Category "Maintenance
        /// Department". Only the first two carry the "Talnotra" prefix on their SystemName.
        /// </summary>
        public static readonly PermissionRecord ManageMaintenanceContracts = new() { Name = "Admin area. Manage Maintenance Contracts", SystemName = "TalnotraMaintenanceContracts", Category = "Maintenance Department" };
        /// <summary>
        /// The field carries an "Elev" prefix that its SystemName lacks. Code must reference this
        /// field name, while stored data is keyed by "TalnotraManageMaintenance".
        /// </summary>
        public static readonly PermissionRecord ElevManageMaintenance = new() { Name = "Admin area. Manage Maintenance", SystemName = "TalnotraManageMaintenance", Category = "Maintenance Department" };
        public static readonly PermissionRecord ManageMaintenanceVisit = new() { Name = "Admin area. Manage Maintenance Visit", SystemName = "ManageMaintenanceVisit", Category = "Maintenance Department" };
        public static readonly PermissionRecord ManageMaintenanceElevStatusReport = new() { Name = "Admin area. Manage Maintenance Elevator Status Report", SystemName = "ManageMaintenanceElevStatusReport", Category = "Maintenance Department" };
        public static readonly PermissionRecord ManageMaintenanceMaterialRequest = new() { Name = "Admin area. Manage Maintenance Material Request", SystemName = "ManageMaintenanceMaterialRequest", Category = "Maintenance Department" };


        /// <summary>
        /// The installations department records use the Category "Installations Department". Only
        /// this first one uses the "Talnotra" prefix. The three stage records after it have
        /// unprefixed SystemNames that differ from their field names.
        /// </summary>
        public static readonly PermissionRecord ManageInstallations = new() { Name = "مجموعة صلاحيات التركيبات", SystemName = "TalnotraInstallationsDepartment", Category = "Installations Department" };
        public static readonly PermissionRecord ManageInstallationsStageMaterialsRequisition = new() { Name = "Admin area. Manage Installations Stage Materials Requisition", SystemName = "InstallationsStageMaterialsRequisition", Category = "Installations Department" };
        public static readonly PermissionRecord ManageInstallationsStageStopReason = new() { Name = "Admin area. Manage Installations Stage Stop Reason", SystemName = "InstallationsStageStopReason", Category = "Installations Department" };
        /// <summary>
        /// The field ends in "StageResume" but the key is "InstallationsStageWorkResume". Stored
        /// data and role mappings use that exact string.
        /// </summary>
        public static readonly PermissionRecord ManageInstallationsStageResume = new() { Name = "Admin area. Manage Installations Stage Work Resume", SystemName = "InstallationsStageWorkResume", Category = "Installations Department" };
        /// <summary>
        /// The spelling "Purchaeses" appears in the field, Name, SystemName and Category alike. Any
        /// code or data referring to this permission by key or category must use the same spelling.
        /// </summary>
        public static readonly PermissionRecord ManagePurchaeses = new() { Name = "Admin area. Manage Purchaeses", SystemName = "TalnotraPurchaesesDepartment", Category = "Purchaeses Department" };
        /// <summary>
        /// Customer support and reports each have one record in a category of their own, so each
        /// appears alone under its heading.
        /// </summary>
        public static readonly PermissionRecord ManageCustomerSupport = new() { Name = "Admin area. Manage CustomerSupport", SystemName = "TalnotraCustomerSupport", Category = "Customer Support" };
        public static readonly PermissionRecord ManageReports = new() { Name = "Admin area. Manage Reports", SystemName = "TalnotraReports", Category = "Reports" };
        #endregion

        #endregion

        #region Methods

        /// <summary>
        /// Get permissions
        /// </summary>
        /// <returns>Permissions</returns>
        public virtual IEnumerable<PermissionRecord> GetPermissions()
        {
            // A new array is built on every call, so a caller that changes the array cannot affect
            // later calls. Its elements are still the shared static objects, so changing a
            // record's properties is seen everywhere that record is used. The region directives
            // inside the initializer only group lines for reading; they add nothing to the array.
            // A permission declared above but not placed here is not among the records this
            // provider hands to nopCommerce.
            return new[]
            {
                #region Departments and Menu Groups

                ManageQuotesContracts,
                ElevManageMaintenance,
                ManageMaintenanceVisit,
                ManageMaintenanceElevStatusReport,
                ManageMaintenanceMaterialRequest,
                ManageInstallations,
                ManageInstallationsStageStopReason,
                ManageInstallationsStageResume,
                ManageInstallationsStageMaterialsRequisition,
                ManageCustomerSupport,
                ManagePurchaeses,
                ManageReports,
                ManageGeneralEnteries,
                ManageSignContractQuoteInstalmentsReceiptReport,
                ManageMaintenanceContracts,
                ManageStages,
                ManageStageMaterialsRequisition,
                ManageStageStopReason,
                ManageStageResumeReason,
                ManageStageRegisterStop,
                ManageStageRegisterResume,
                ManageStageName,
                ManageStageStopName,
                ManageStageDoorName,
                ManageContractsGroup,
                ManageContractsItem,
                ManageReceiptReportItem,
                ManagePayInstalmentItem,
                ManageContractExtensionGroup,
                ManageContractExtensionItem,
                ManageContractExtensionValueItem,
                ManageElevatorBuildingGroup,
                ManageExternalDoor,
                ManageGuidsAndHook,
                ManageInternalPlate,
                ManageExternalPlate,
                ManageEmergencySecurity,
                ManageCabin,
                ManageAdditionalWork,
                ManageElevator,
                ManageQuotesGroup,

                #endregion

                #region Quotes Opreations

                ManageQuoteList,
                ManageQuoteCreate,
                ManageQuoteEdit,
                ManageQuotePrint,
                ManageQuoteDelete,
                ManageQuoteExportToContract,
                ManageQuoteSendManagerToSign,
               
                #endregion

                #region Contract Opreations

                ManageContractList,
                ManageContractCreate,
                ManageContractEdit,
                ManageContractPrint,
                ManageContractDelete,
                ManageContractSendManagerToSign,

                ManageContractCreateRecipeReport,
                ManageContractEditRecipeReport,
                ManageContractPrintRecipeReport,
                ManageContractDeleteRecipeReport,
                ManageContractPayments,
                
                ManageContractExtensionList,
                ManageContractExtensionCreate,
                ManageContractExtensionEdit,
                ManageContractExtensionDelete,
                ManageContractExtensionPrint,

                ManageContractExtensionValueList,
                ManageContractExtensionValueCreate,
                ManageContractExtensionValueEdit,
                ManageContractExtensionValueDelete,

                ManageContractExtensionValuePaymentCreate,
                ManageContractExtensionValuePaymentEdit,
                ManageContractExtensionValuePaymentDelete,

                ManageElevatorCollectExternalDoors,
                ManageElevatorCollectHookAndGuids,
                ManageElevatorCollectInternalPlat,
                ManageElevatorCollectExternalPlat,
                ManageElevatorCollectEmergencyAndSecurity,
                ManageElevatorCollectCabins,
                ManageElevatorCollectAdditionalWork,
                ManageElevatorCollectList,
                ManageElevatorCollectCreate,
                ManageElevatorCollectEdit,
                ManageElevatorCollectDelete,

                ManageInstallStageList,
                ManageInstallStageCreate,
                ManageInstallStageEdit,
                ManageInstallStageDelete,

                ManageStageRequestMaterialList,
                ManageStageRequestMaterialCreate,
                ManageStageRequestMaterialEdit,
                ManageStageRequestMaterialDelete,

                ManageStageStopReasonListCreateDelete,
                ManageStageStopResumeReasonListCreateDelete,
                ManageStageStopsList,
                ManageStageStopsCreate,
                ManageStageStopsEdit,
                ManageStageStopsDelete,
                ManageStageResumeList,
                ManageStageResumeCreate,
                ManageStageResumeEdit,
                ManageStageResumeDelete,

                ManageStageNameList,
                ManageStopsListCreateDelete,
                ManageDoorTypesListCreateDelete,

                #endregion

                #region MaintenanceContracts
                // Maintenance Contracts 
                ManageMaintenanceContractList,
                ManageMaintenanceContractCreate,
                ManageMaintenanceContractEdit,
                ManageMaintenanceContractDelete,
                ManageMaintenanceContractPrint,
                ManageMaintenanceContractSendManagerForSign,

                ManageMaintenanceContractValueListCreateDelete,

                // Maintenance Contracts Certificate
                ManageMaintenanceContractWarrentyMaintenanceCertificateList,
                ManageMaintenanceContractWarrentyMaintenanceCertificateCreate,
                ManageMaintenanceContractWarrentyMaintenanceCertificateEdit,
                ManageMaintenanceContractWarrentyMaintenanceCertificateDelete,
                ManageMaintenanceContractWarrentyMaintenanceCertificatePrint,
                ManageMaintenanceContractPayInstallment,

                // Maintenance Contracts Cards
                ManageMaintenanceContractCardList,
                ManageMaintenanceContractCardCreate,
                ManageMaintenanceContractCardEdit,
                ManageMaintenanceContractCardDelete,
                ManageMaintenanceContractCardPrint,
                ManageMaintenanceContractCardCreateVisit,
                ManageMaintenanceContractCardEditVisit,
                ManageMaintenanceContractCardDeleteVisit,

                // Maintenance Material Request
                ManageMaintenanceMaterialRequestList,
                ManageMaintenanceMaterialRequestCreate,
                ManageMaintenanceMaterialRequestEdit,
                ManageMaintenanceMaterialRequestDelete,

                ManageMaintenanceMaterialRequestAddProduct,
                ManageMaintenanceMaterialRequestEditProduct,
                ManageMaintenanceMaterialRequestDeleteProduct,

                // Maintenance Status Report 
                ManageMaintenanceStatusReportList,
                ManageMaintenanceStatusReportCreate,
                ManageMaintenanceStatusReportEdit,
                ManageMaintenanceStatusReportDelete,

                // Maintenance Assay 
                ManageMaintenanceChangedPartsAssayList,
                ManageMaintenanceChangedPartsAssayCreate,
                ManageMaintenanceChangedPartsAssayDelete,

                // Maintenance Assay Note
                ManageContractListRecipeReport,
                ManageMaintenanceChangedPartsAssayEdit,
                ManageMaintenanceChangedPartsAssayNoteList,
                ManageMaintenanceChangedPartsAssayNoteCreate,
                ManageMaintenanceChangedPartsAssayNoteEdit,
                ManageMaintenanceChangedPartsAssayNoteDelete,

                #endregion

            };
        }

        /// <summary>
        /// Get default permissions
        /// </summary>
        /// <returns>Permissions</returns>
        public virtual HashSet<(string systemRoleName, PermissionRecord[] permissions)> GetDefaultPermissions()
        {
            // The set holds one tuple: the administrators' role name from NopCustomerDefaults,
            // paired with an array built on each call. nopCommerce reads this mapping when
            // installing the provider's permissions and grants the listed records to the role with
            // that system name. Every record in the array below also appears in GetPermissions,
            // with only the order of a few entries in the first block differing. A new permission
            // meant for administrators by default has to be added both here and in GetPermissions.
            return new HashSet<(string, PermissionRecord[])>
            {
                (
                    NopCustomerDefaults.AdministratorsRoleName,
                    new[]
                    {
                        #region Departments and Menu Groups

                        ManageQuotesContracts,
                        ElevManageMaintenance,
                        ManageMaintenanceVisit,
                        ManageMaintenanceElevStatusReport,
                        ManageMaintenanceMaterialRequest,
                        ManageInstallationsStageMaterialsRequisition,
                        ManageInstallationsStageStopReason,
                        ManageInstallationsStageResume,
                        ManageInstallations,
                        ManageCustomerSupport,
                        ManagePurchaeses,
                        ManageReports,
                        ManageGeneralEnteries,
                        ManageSignContractQuoteInstalmentsReceiptReport,
                        ManageMaintenanceContracts,
                        ManageStages,
                        ManageStageMaterialsRequisition,
                        ManageStageStopReason,
                        ManageStageResumeReason,
                        ManageStageRegisterStop,
                        ManageStageRegisterResume,
                        ManageStageName,
                        ManageStageStopName,
                        ManageStageDoorName,
                        ManageContractsGroup,
                        ManageContractsItem,
                        ManageReceiptReportItem,
                        ManagePayInstalmentItem,
                        ManageContractExtensionGroup,
                        ManageContractExtensionItem,
                        ManageContractExtensionValueItem,
                        ManageElevatorBuildingGroup,
                        ManageExternalDoor,
                        ManageGuidsAndHook,
                        ManageInternalPlate,
                        ManageExternalPlate,
                        ManageEmergencySecurity,
                        ManageCabin,
                        ManageAdditionalWork,
                        ManageQuotesGroup,
                        ManageElevator,

                        #endregion

                        #region Quotes Opreations

                        ManageQuoteList,
                        ManageQuoteCreate,
                        ManageQuoteEdit,
                        ManageQuotePrint,
                        ManageQuoteDelete,
                        ManageQuoteExportToContract,
                        ManageQuoteSendManagerToSign,
                       
                        #endregion

                        #region Contract Opreations

                        ManageContractList,
                        ManageContractCreate,
                        ManageContractEdit,
                        ManageContractPrint,
                        ManageContractDelete,
                        ManageContractSendManagerToSign,

                        ManageContractCreateRecipeReport,
                        ManageContractEditRecipeReport,
                        ManageContractPrintRecipeReport,
                        ManageContractDeleteRecipeReport,
                        ManageContractPayments,
                        
                        ManageContractExtensionList,
                        ManageContractExtensionCreate,
                        ManageContractExtensionEdit,
                        ManageContractExtensionDelete,
                        ManageContractExtensionPrint,

                        ManageContractExtensionValueList,
                        ManageContractExtensionValueCreate,
                        ManageContractExtensionValueEdit,
                        ManageContractExtensionValueDelete,

                        ManageContractExtensionValuePaymentCreate,
                        ManageContractExtensionValuePaymentEdit,
                        ManageContractExtensionValuePaymentDelete,

                        ManageElevatorCollectExternalDoors,
                        ManageElevatorCollectHookAndGuids,
                        ManageElevatorCollectInternalPlat,
                        ManageElevatorCollectExternalPlat,
                        ManageElevatorCollectEmergencyAndSecurity,
                        ManageElevatorCollectCabins,
                        ManageElevatorCollectAdditionalWork,
                        ManageElevatorCollectList,
                        ManageElevatorCollectCreate,
                        ManageElevatorCollectEdit,
                        ManageElevatorCollectDelete,

                        ManageInstallStageList,
                        ManageInstallStageCreate,
                        ManageInstallStageEdit,
                        ManageInstallStageDelete,

                        ManageStageRequestMaterialList,
                        ManageStageRequestMaterialCreate,
                        ManageStageRequestMaterialEdit,
                        ManageStageRequestMaterialDelete,

                        ManageStageStopReasonListCreateDelete,
                        ManageStageStopResumeReasonListCreateDelete,
                        ManageStageStopsList,
                        ManageStageStopsCreate,
                        ManageStageStopsEdit,
                        ManageStageStopsDelete,
                        ManageStageResumeList,
                        ManageStageResumeCreate,
                        ManageStageResumeEdit,
                        ManageStageResumeDelete,

                        ManageStageNameList,
                        ManageStopsListCreateDelete,
                        ManageDoorTypesListCreateDelete,

                        #endregion

                        #region Maintenance Contracts

                        // Maintenance Contracts 
                        ManageMaintenanceContractList,
                        ManageMaintenanceContractCreate,
                        ManageMaintenanceContractEdit,
                        ManageMaintenanceContractDelete,
                        ManageMaintenanceContractPrint,
                        ManageMaintenanceContractSendManagerForSign,

                        ManageMaintenanceContractValueListCreateDelete,

                        // Maintenance Contracts Certificate
                        ManageMaintenanceContractWarrentyMaintenanceCertificateList,
                        ManageMaintenanceContractWarrentyMaintenanceCertificateCreate,
                        ManageMaintenanceContractWarrentyMaintenanceCertificateEdit,
                        ManageMaintenanceContractWarrentyMaintenanceCertificateDelete,
                        ManageMaintenanceContractWarrentyMaintenanceCertificatePrint,
                        ManageMaintenanceContractPayInstallment,

                        // Maintenance Contracts Cards
                        ManageMaintenanceContractCardList,
                        ManageMaintenanceContractCardCreate,
                        ManageMaintenanceContractCardEdit,
                        ManageMaintenanceContractCardDelete,
                        ManageMaintenanceContractCardPrint,
                        ManageMaintenanceContractCardCreateVisit,
                        ManageMaintenanceContractCardEditVisit,
                        ManageMaintenanceContractCardDeleteVisit,

                        // Maintenance Material Request
                        ManageMaintenanceMaterialRequestList,
                        ManageMaintenanceMaterialRequestCreate,
                        ManageMaintenanceMaterialRequestEdit,
                        ManageMaintenanceMaterialRequestDelete,

                        ManageMaintenanceMaterialRequestAddProduct,
                        ManageMaintenanceMaterialRequestEditProduct,
                        ManageMaintenanceMaterialRequestDeleteProduct,

                        // Maintenance Status Report 
                        ManageMaintenanceStatusReportList,
                        ManageMaintenanceStatusReportCreate,
                        ManageMaintenanceStatusReportEdit,
                        ManageMaintenanceStatusReportDelete,

                        // Maintenance Assay 
                        ManageMaintenanceChangedPartsAssayList,
                        ManageMaintenanceChangedPartsAssayCreate,
                        ManageMaintenanceChangedPartsAssayDelete,

                        // Maintenance Assay Note
                        ManageContractListRecipeReport,
                        ManageMaintenanceChangedPartsAssayEdit,
                        ManageMaintenanceChangedPartsAssayNoteList,
                        ManageMaintenanceChangedPartsAssayNoteCreate,
                        ManageMaintenanceChangedPartsAssayNoteEdit,
                        ManageMaintenanceChangedPartsAssayNoteDelete,

                        #endregion

                    }
                )
            };
        }
        #endregion
    }
}
