/*
 * Defines the plugin's cache keys, each a nopCommerce CacheKey that pairs a key string with the
 * cache prefix of one entity type. There are three groups. The first holds whole-table keys for
 * parent records, the second holds keys with a {0} placeholder for the child rows of one parent
 * value, and the third holds whole-table keys for those child rows. Every key carries its entity
 * type's prefix, so removing cache entries by that prefix drops every entry built from the key.
 */
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Ixtetia.Domain;


namespace Nop.Plugin.FenriNia.Ixtetia
{
    /// <summary>
    /// All members are expression-bodied static properties, so each read builds a fresh CacheKey. A
    /// caller that fills in or alters a key's parameters works on its own instance and leaves later
    /// reads of the same property unchanged.
    /// </summary>
    public static class IxtetiaCacheKeysDefaults
    {   
        /// <summary>
        /// Key strings in this group end with a dot and hold no placeholder, so each names a single
        /// cache entry. The second argument is the entity type's prefix, which ties that entry to
        /// removal by the type's prefix.
        /// </summary>
        public static CacheKey ElevAdditionalWorkAllCacheKey => new CacheKey(key: "Nop.elev_additional_work.all.", NopEntityCacheDefaults<elev_additional_work>.Prefix);
        public static CacheKey GalmeRenContractValueAllCacheKey => new CacheKey(key: "Nop.galmeren_contract_value.all.", NopEntityCacheDefaults<galmeren_contract_value>.Prefix);
        public static CacheKey GalmeRenGeneralConditionAllCacheKey => new CacheKey(key: "Nop.galmeren_generalcondition.all.",NopEntityCacheDefaults<galmeren_generalcondition>.Prefix);
        public static CacheKey GalmeRenPreparationWorkAllCacheKey => new CacheKey(key: "Nop.galmeren_preparationwork.all.", NopEntityCacheDefaults<galmeren_preparationwork>.Prefix);
        public static CacheKey ElevChangedPartsAssayAllCacheKey =>new CacheKey(key: "Nop.elev_changed_parts_assay.all.", NopEntityCacheDefaults<elev_changed_parts_assay>.Prefix);
        public static CacheKey ElevChangedPartsAssayNoteAllCacheKey => new CacheKey(key: "Nop.elev_changed_parts_assay_note.all.", NopEntityCacheDefaults<elev_changed_parts_assay_note>.Prefix);
        public static CacheKey ElevContractExtensionValueAllCacheKey => new CacheKey(key: "Nop.elev_contractextension_value.all.", NopEntityCacheDefaults<elev_contractextension_value>.Prefix);
        public static CacheKey ElevDismissalNoticeAllCacheKey => new CacheKey(key: "Nop.elev_dismissal_notice.all.", NopEntityCacheDefaults<elev_dismissal_notice>.Prefix);
        /// <summary>
        /// Parent keys like this one use the parent's own prefix (elev_gen_cabin), which differs
        /// from the child prefix (elev_gen_cabin_product) used by the matching placeholder key
        /// below. Clearing one type's entries by prefix therefore leaves the other type's entries
        /// in place.
        /// </summary>
        public static CacheKey ElevGenCabinAllCacheKey => new CacheKey(key: "Nop.elev_gen_cabin.all.", NopEntityCacheDefaults<elev_gen_cabin>.Prefix);
        public static CacheKey ElevGenEmergencySecurityAllCacheKey => new CacheKey(key: "Nop.elev_gen_emergency_security.all.", NopEntityCacheDefaults<elev_gen_emergency_security>.Prefix);
        public static CacheKey ElevGenGuidsAndHookAllCacheKey => new CacheKey(key: "Nop.elev_gen_guids_and_hook.all.", NopEntityCacheDefaults<elev_gen_guids_and_hook>.Prefix);
        public static CacheKey ElevMaintenanceCardAllCacheKey => new CacheKey(key: "Nop.elev_maintenance_card.all.", NopEntityCacheDefaults<elev_maintenance_card>.Prefix);
        public static CacheKey ElevMaterialRequestAllCacheKey => new CacheKey(key: "Nop.elev_material_request.all.",NopEntityCacheDefaults<elev_material_request>.Prefix);
        public static CacheKey ElevReceiptReportAllCacheKey => new CacheKey(key: "Nop.elev_receipt_report.all.", NopEntityCacheDefaults<elev_receipt_report>.Prefix);
        public static CacheKey ElevStageAllCacheKey => new CacheKey(key: "Nop.elev_stage.all.", NopEntityCacheDefaults<elev_stage>.Prefix);
        /// <summary>
        /// Although it sits with the parent keys, this one uses the elev_stage_detail prefix, the
        /// same as ElevStageDetailByElevStageCacheKey below. A single removal by that prefix clears
        /// both the full list and every per-stage entry.
        /// </summary>
        public static CacheKey ElevStageDetailAllCacheKey => new CacheKey(key: "Nop.elev_stage_detail.all.", NopEntityCacheDefaults<elev_stage_detail>.Prefix);
        public static CacheKey ElevStageMaterialsRequisitionAllCacheKey => new CacheKey(key: "Nop.elev_stage_materials_requisition.all.",NopEntityCacheDefaults<elev_stage_materials_requisition>.Prefix);
        public static CacheKey ElevStatusReportAllCacheKey => new CacheKey(key: "Nop.elev_status_report.all.", NopEntityCacheDefaults<elev_status_report>.Prefix);
        public static CacheKey ElevWarrantyCardAllCacheKey => new CacheKey(key: "Nop.elev_warranty_card.all.", NopEntityCacheDefaults<elev_warranty_card>.Prefix);
        
        /// <summary>
        /// Keys in this group hold a {0} placeholder that is filled with an argument when the key
        /// is prepared, giving one cache entry per argument value. The prefix is that of the child
        /// type, so one removal by the child prefix clears the entries for every argument value at
        /// once.
        /// </summary>
        public static CacheKey ElevAdditionalWorkDetailByElevAdditionalWorkCacheKey => new CacheKey(key: "Nop.additionalworkdetail.byelevElevAdditionalWork.{0}", NopEntityCacheDefaults<elev_additionalwork_detail>.Prefix);
        public static CacheKey GalmeRenContractValueDetailByGalmeRenContractValueCacheKey => new CacheKey(key: "Nop.galmeren_contract_value_detail.byGalmeRenContractValue.{0}", NopEntityCacheDefaults<galmeren_contract_value_detail>.Prefix);
        public static CacheKey GalmeRenGeneralConditionDetailByGalmeRenGeneralConditionCacheKey => new CacheKey(key: "Nop.galmeren_general_condition_detail.galmeren_generalcondition.{0}", NopEntityCacheDefaults<galmeren_general_condition_detail>.Prefix);
        public static CacheKey GalmeRenPreparationWorkDetailByGalmeRenPreparationWorkCacheKey => new CacheKey(key: "Nop.galmeren_preparationwork_detail.byGalmeRenPreparationWork.{0}", NopEntityCacheDefaults<galmeren_preparationwork_detail>.Prefix);
        public static CacheKey ElevChangedPartsAssayDetailByElevChangedPartsAssayCacheKey => new CacheKey(key: "Nop.elev_changed_parts_assay_detail.byElevChangedPartsAssay.{0}", NopEntityCacheDefaults<elev_changed_parts_assay_detail>.Prefix);
        public static CacheKey ElevChangedPartsAssayNoteDetailByElevChangedPartsAssayNoteCacheKey => new CacheKey(key: "Nop.galmeren_contract_value_detail.elev_changed_parts_assay_note.{0}", NopEntityCacheDefaults<elev_changed_parts_assay_note_detail>.Prefix);
        public static CacheKey ElevContractExtensionValueInstallmentsByElevContractExtensionValueCacheKey => new CacheKey(key: "Nop.ElevContractExtensionValueDetail.elev_contractextension_value.{0}", NopEntityCacheDefaults<elev_contractextension_value_installments>.Prefix);
        public static CacheKey ElevDismissalNoticeDetailByElevDismissalNoticeCacheKey => new CacheKey(key: "Nop.elev_dismissal_notice_detail.byElevDismissalNoticeDetail.{0}", NopEntityCacheDefaults<elev_dismissal_notice_detail>.Prefix);
        /// <summary>
        /// For example, preparing this key with 5 yields
        /// "Nop.elev_gen_cabin_product.byElevGenCabin.5" and preparing it with 6 yields a separate
        /// entry. Both entries carry the elev_gen_cabin_product prefix and are removed together.
        /// </summary>
        public static CacheKey ElevGenCabinProductByElevGenCabinCacheKey => new CacheKey(key: "Nop.elev_gen_cabin_product.byElevGenCabin.{0}", NopEntityCacheDefaults<elev_gen_cabin_product>.Prefix);
        public static CacheKey ElevGenEmergencySecurityProductByElevGenEmergencySecurityCacheKey => new CacheKey(key: "Nop.elev_gen_emergency_security_product.byElevGenEmergencySecurity.{0}", NopEntityCacheDefaults<elev_gen_emergency_security_product>.Prefix);
        public static CacheKey ElevGenGuidsAndHookProductByElevGenGuidsAndHookCacheKey => new CacheKey(key: "Nop.elev_gen_guids_and_hook_product.byElevGenGuidsAndHookAssay.{0}", NopEntityCacheDefaults<elev_gen_guids_and_hook_product>.Prefix);
        public static CacheKey ElevMaintenanceCardVisitsByElevMaintenanceCardCacheKey => new CacheKey(key: "Nop.elev_maintenance_card_visits.byElevMaintenanceCard.{0}", NopEntityCacheDefaults<elev_maintenance_card_visits>.Prefix);
        public static CacheKey ElevMaterialRequestDetailByElevMaterialRequestCacheKey => new CacheKey(key: "Nop.elev_material_request_detail.byElevMaterialRequest.{0}", NopEntityCacheDefaults<elev_material_request_detail>.Prefix);
        public static CacheKey ElevReceiptReportPledgeByElevReceiptReportCacheKey => new CacheKey(key: "Nop.elev_receipt_report_pledge.byElevReceiptReport.{0}", NopEntityCacheDefaults<elev_receipt_report_pledge>.Prefix);
        public static CacheKey ElevStageDetailByElevStageCacheKey => new CacheKey(key: "Nop.elev_stage_detail.byElevStageDetail.{0}", NopEntityCacheDefaults<elev_stage_detail>.Prefix);
        public static CacheKey ElevStageMaterialsRequisitionDetailByElevStageMaterialsRequisitionCacheKey => new CacheKey(key: "Nop.elev_stage_materials_requisition_detail.byElevStageMaterialsRequisition.{0}", NopEntityCacheDefaults<elev_stage_materials_requisition_detail>.Prefix);
        public static CacheKey ElevStatusReportChangedItemByElevStatusReportCacheKey => new CacheKey(key: "Nop.elev_status_report_changed_item.byElevStatusReport.{0}", NopEntityCacheDefaults<elev_status_report_changed_item>.Prefix);
        public static CacheKey ElevWarrantyCardVisitByElevWarrantyCardVisitCacheKey => new CacheKey(key: "Nop.elev_warranty_card_visit.byElevStageMaterialsRequisition.{0}", NopEntityCacheDefaults<elev_warranty_card_visit>.Prefix);

        /// <summary>
        /// These are the whole-table keys for the child types. Each one shares its prefix with the
        /// matching placeholder key above, so a single removal by that prefix clears the full list
        /// together with all per-parent entries of that type.
        /// </summary>
        public static CacheKey ElevAdditionalWorkDetailAllCacheKey => new CacheKey(key: "Nop.additionalworkdetail.all.", NopEntityCacheDefaults<elev_additionalwork_detail>.Prefix);
        public static CacheKey GalmeRenContractValueDetailAllCacheKey => new CacheKey(key: "Nop.galmeren_contract_value_detail.all.", NopEntityCacheDefaults<galmeren_contract_value_detail>.Prefix);
        public static CacheKey GalmeRenGeneralConditionDetailAllCacheKey => new CacheKey(key: "Nop.galmeren_general_condition_detail.all.", NopEntityCacheDefaults<galmeren_general_condition_detail>.Prefix);
        public static CacheKey GalmeRenPreparationWorkDetailAllCacheKey => new CacheKey(key: "Nop.galmeren_preparationwork_detail.all.", NopEntityCacheDefaults<galmeren_preparationwork_detail>.Prefix);
        public static CacheKey ElevChangedPartsAssayDetailAllCacheKey => new CacheKey(key: "Nop.elev_changed_parts_assay_detail.all.", NopEntityCacheDefaults<elev_changed_parts_assay_detail>.Prefix);
        public static CacheKey ElevChangedPartsAssayNoteDetailAllCacheKey => new CacheKey(key: "Nop.elev_changed_parts_assay_note_detail.all.", NopEntityCacheDefaults<elev_changed_parts_assay_note_detail>.Prefix);
        public static CacheKey ElevContractExtensionValueInstallmentsAllCacheKey => new CacheKey(key: "Nop.elev_contractextension_value_installments.all.", NopEntityCacheDefaults<elev_contractextension_value_installments>.Prefix);
        public static CacheKey ElevDismissalNoticeDetailAllCacheKey => new CacheKey(key: "Nop.elev_dismissal_notice_detail.all.", NopEntityCacheDefaults<elev_dismissal_notice_detail>.Prefix);
        public static CacheKey ElevGenCabinProductAllCacheKey => new CacheKey(key: "Nop.elev_gen_cabin_product.all.", NopEntityCacheDefaults<elev_gen_cabin_product>.Prefix);
        public static CacheKey ElevGenEmergencySecurityProductAllCacheKey => new CacheKey(key: "Nop.elev_gen_emergency_security_product.all.", NopEntityCacheDefaults<elev_gen_emergency_security_product>.Prefix);
        public static CacheKey ElevGenGuidsAndHookProductAllCacheKey => new CacheKey(key: "Nop.elev_gen_guids_and_hook_product.all.", NopEntityCacheDefaults<elev_gen_guids_and_hook_product>.Prefix);
        public static CacheKey ElevMaintenanceCardVisitsAllCacheKey => new CacheKey(key: "Nop.elev_maintenance_card_visits.all.", NopEntityCacheDefaults<elev_maintenance_card_visits>.Prefix);
        public static CacheKey ElevMaterialRequestDetailAllCacheKey => new CacheKey(key: "Nop.elev_material_request_detail.all.", NopEntityCacheDefaults<elev_material_request_detail>.Prefix);
        public static CacheKey ElevReceiptReportPledgeAllCacheKey => new CacheKey(key: "Nop.elev_receipt_report_pledge.all.", NopEntityCacheDefaults<elev_receipt_report_pledge>.Prefix);
        public static CacheKey ElevStageMaterialsRequisitionDetailAllCacheKey => new CacheKey(key: "Nop.elev_stage_materials_requisition_detail.all.", NopEntityCacheDefaults<elev_stage_materials_requisition_detail>.Prefix);
        public static CacheKey ElevStatusReportChangedItemAllCacheKey => new CacheKey(key: "Nop.elev_status_report_changed_item.all.", NopEntityCacheDefaults<elev_status_report_changed_item>.Prefix);
        public static CacheKey ElevWarrantyCardVisitAllCacheKey => new CacheKey(key: "Nop.elev_warranty_card_visit.all.", NopEntityCacheDefaults<elev_warranty_card_visit>.Prefix);

        
        /// <summary>
        /// {0} : maintenance contract value ID
        /// </summary>
        public static CacheKey ElevMaintenanceContractValueDetailByElevMaintenanceContractValueCacheKey => new CacheKey(key: "Nop.elev_maintenance_contract_value_detail.byElevMaintenanceContractValue.{0}", NopEntityCacheDefaults<elev_maintenance_contract_value_detail>.Prefix);
        /// <summary>
        /// Shares the elev_maintenance_contract_value_detail prefix with the placeholder key above,
        /// whose {0} takes a maintenance contract value ID. This key string has no placeholder, so
        /// it names one entry, and a removal by that prefix clears it along with every per-value
        /// entry.
        /// </summary>
        public static CacheKey ElevMaintenanceContractValueDetailNoConditionsCacheKey => new CacheKey(key: "Nop.ElevMaintenanceContractValueDetailNoConditions.all.",NopEntityCacheDefaults<elev_maintenance_contract_value_detail>.Prefix);


    }
}
