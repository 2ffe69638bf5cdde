using AutoMapper;
using Nop.Core.Infrastructure.Mapper;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Plugin.FenriNia.Ixtetia.Models.Admin;

namespace Nop.Plugin.FenriNia.Ixtetia.Infrastructure;

/// <summary>
/// AutoMapper configuration for model objects provided by this plugin
/// </summary>
public class MapperConfiguration : Profile, IOrderedMapperProfile
{
    /// <summary>
    /// Order of this mapper implementation
    /// </summary>
    public int Order => 1;

    /// <summary>
    /// Ctor
    /// </summary>
    public MapperConfiguration()
    {
        //support request entity <=> model
        CreateMap<support_request, SupportRequestModel>()
            .ForMember(model => model.CustomerInfo, options => options.Ignore())
            .ForMember(model => model.CreatedOn, options => options.Ignore())
            .ForMember(model => model.UpdatedOn, options => options.Ignore())
            .ForMember(model => model.StoreName, options => options.Ignore())
            .ForMember(model => model.ShowStoreName, options => options.Ignore());

        //quote entity <=> model
        CreateMap<elev_quote, ElevQuoteModel>();
        // Each direction is a separate CreateMap rather than ReverseMap, so Ignore rules on one
        // side never apply to the other. The entity-to-model maps ignore display-only members, and
        // the model-to-entity maps ignore keys.
        CreateMap<ElevQuoteModel, elev_quote>();
        //corporation entity <=> model
        CreateMap<elev_corporation, ElevCorporationModel>()
            .ForMember(model => model.Locales, options => options.Ignore())
            .ForMember(model => model.AvailableAddresses, options => options.Ignore())
            .ForMember(model => model.AvailableCustomers, options => options.Ignore())
            .ForMember(model => model.Locales, options => options.Ignore())
            .ForMember(model => model.CustomerName, options => options.Ignore())
            .ForMember(model => model.Address, options => options.Ignore());
        
        // The model-to-corporation map has no Ignore rules. Members with matching names on both
        // sides, including Id, are copied from the model.
        CreateMap<ElevCorporationModel, elev_corporation>();
        //machine position entity <=> model
        CreateMap<elev_machine_position, ElevMachinePositionModel>();
        CreateMap<ElevMachinePositionModel, elev_machine_position>();
        //machine room site entity <=> model
        CreateMap<elev_machine_room_site, ElevMachineRoomSiteModel>();
        CreateMap<ElevMachineRoomSiteModel, elev_machine_room_site>();
        //operation device entity <=> model
        CreateMap<elev_operation_device, ElevOperationDeviceModel>();
        CreateMap<ElevOperationDeviceModel, elev_operation_device>();
        //operation method entity <=> model
        CreateMap<elev_operation_method, ElevOperationMethodModel>();
        CreateMap<ElevOperationMethodModel, elev_operation_method>();
        //build type entity <=> model
        CreateMap<elev_build_type, ElevBuildTypeModel>();
        CreateMap<ElevBuildTypeModel, elev_build_type>();
        //machine type entity <=> model
        CreateMap<elev_machine_type, ElevMachineTypeModel>();
        CreateMap<ElevMachineTypeModel, elev_machine_type>();
        //door type entity <=> model
        CreateMap<elev_door_type, ElevDoorTypeModel>();
        CreateMap<ElevDoorTypeModel, elev_door_type>();

        // Maps without a comment follow the same entity <=> model pairing. Members are matched by
        // name, with no ignored members.
        CreateMap<elev_type, ElevTypeModel>();
        CreateMap<ElevTypeModel, elev_type>();
        
        // The model name is used exactly as declared, ElevStopResonModel. Renaming either type
        // here without renaming the class breaks compilation.
        CreateMap<elev_stop_reason, ElevStopResonModel>();
        CreateMap<ElevStopResonModel, elev_stop_reason>();
        
        CreateMap<elev_finishing, ElevFinishingModel>();
        CreateMap<ElevFinishingModel, elev_finishing>();
        
        CreateMap<elev_bank, ElevBankModel>();
        CreateMap<ElevBankModel, elev_bank>();
        
        CreateMap<elev_manufacture_of, ElevManufactureOfModel>();
        CreateMap<ElevManufactureOfModel, elev_manufacture_of>();

        //additional work entity <=> model
        CreateMap<elev_additional_work, ElevAdditionalWorkModel>()
            .ForMember(model => model.Locales, options => options.Ignore());
        // CreatedOnUtc is ignored so that saving an edited record keeps its original creation
        // time. For a new entity it must be set by the caller.
        CreateMap<ElevAdditionalWorkModel, elev_additional_work>()
            .ForMember(entity => entity.CreatedOnUtc, options => options.Ignore());

        //additional work detail entity <=> model
        CreateMap<elev_additionalwork_detail, ElevAdditionalWorkDetailModel>()
            .ForMember(model => model.Locales, options => options.Ignore());
        // Locales is ignored only when reading into the model. This reverse map adds no rules, so
        // matching members, including any key, are copied from the model.
        CreateMap<ElevAdditionalWorkDetailModel, elev_additionalwork_detail>();

        //art general condition entity <=> model
        CreateMap<galmeren_generalcondition, GalmeRenGeneralConditionModel>();
        CreateMap<GalmeRenGeneralConditionModel, galmeren_generalcondition>();

        //art general condition detail entity <=> model
        CreateMap<galmeren_general_condition_detail, GalmeRenGeneralConditionDetailModel>();
        CreateMap<GalmeRenGeneralConditionDetailModel, galmeren_general_condition_detail>();

        //art preparationwork entity <=> model
        CreateMap<galmeren_preparationwork, GalmeRenPreparationWorkModel>();
        CreateMap<GalmeRenPreparationWorkModel, galmeren_preparationwork>();

        //art preparationwork detail entity <=> model
        CreateMap<galmeren_preparationwork_detail, GalmeRenPreparationWorkDetailModel>();
        CreateMap<GalmeRenPreparationWorkDetailModel, galmeren_preparationwork_detail>();

        //changed parts assay entity <=> model
        CreateMap<elev_changed_parts_assay, ElevChangedPartsAssayModel>();
        CreateMap<ElevChangedPartsAssayModel, elev_changed_parts_assay>();

        //changed parts assay detail entity <=> model
        CreateMap<elev_changed_parts_assay_detail, ElevChangedPartsAssayDetailModel>()
            .ForMember(model => model.ProductName, options => options.Ignore());
        // Id, ProductId and the parent ElevChangedPartsAssayId are never copied from the form.
        // When the model is mapped onto a loaded entity, those keys keep their stored values, so a
        // posted form cannot move a row to another product or parent. When it is mapped onto a new
        // entity, they stay 0 until the caller sets them.
        CreateMap<ElevChangedPartsAssayDetailModel, elev_changed_parts_assay_detail>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevChangedPartsAssayId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());

        //changed parts assay note entity <=> model
        CreateMap<elev_changed_parts_assay_note, ElevChangedPartsAssayNoteModel>();
        CreateMap<ElevChangedPartsAssayNoteModel, elev_changed_parts_assay_note>();

        //changed parts assay note detail entity <=> model
        CreateMap<elev_changed_parts_assay_note_detail, ElevChangedPartsAssayNoteDetailModel>()
            .ForMember(model => model.Locales, options => options.Ignore());
        // Same pattern as above: Locales is skipped toward the model, and this direction copies
        // every matching member.
        CreateMap<ElevChangedPartsAssayNoteDetailModel, elev_changed_parts_assay_note_detail>();


        //art install entity <=> model
        CreateMap<galmeren_install, GalmeRenInstallModel>();
        CreateMap<GalmeRenInstallModel, galmeren_install>();

        //art introduction entity <=> model
        CreateMap<galmeren_introduction, GalmeRenIntroDuctionModel>();
        CreateMap<GalmeRenIntroDuctionModel, galmeren_introduction>();

        //art maintenance entity <=> model
        CreateMap<galmeren_maintenance, GalmeRenMaintenanceModel>();
        CreateMap<GalmeRenMaintenanceModel, galmeren_maintenance>();

        //art opening entity <=> model
        CreateMap<galmeren_opening, GalmeRenOpeningModel>();
        CreateMap<GalmeRenOpeningModel, galmeren_opening>();

        //art purpose of contract entity <=> model
        CreateMap<galmeren_purposeofcontract, GalmeRenPurposeOfContractModel>();
        CreateMap<GalmeRenPurposeOfContractModel, galmeren_purposeofcontract>();

        //art contract copy entity <=> model
        CreateMap<galmeren_contract_copy, GalmeRenContractCopyModel>();
        CreateMap<GalmeRenContractCopyModel, galmeren_contract_copy>();

        //art contract supply entity <=> model
        CreateMap<galmeren_supply, GalmeRenSupplyModel>();
        CreateMap<GalmeRenSupplyModel, galmeren_supply>();

        //art warrenty entity <=> model
        CreateMap<galmeren_warrenty, GalmeRenWarrentyModel>();
        CreateMap<GalmeRenWarrentyModel, galmeren_warrenty>();

        //contract entity <=> model
        CreateMap<elev_contract, ElevContractModel>();
        // The contract map copies all same-named members in both directions, so keys come from the
        // posted model.
        CreateMap<ElevContractModel, elev_contract>();
        
        //gen elevator entity <=> model
        CreateMap<elev_gen_elevator, ElevGenElevatorModel>();
        CreateMap<ElevGenElevatorModel, elev_gen_elevator>()
            .ForMember(entity => entity.ElevAdditionalWorkId, options => options.MapFrom(model => model.ElevAdditionalWorkId > 0 ? model.ElevAdditionalWorkId : (int?)null));
        
        //contract value entity <=> model
        CreateMap<galmeren_contract_value, GalmeRenContractValueModel>();
        CreateMap<GalmeRenContractValueModel, galmeren_contract_value>();

        //contract value details entity <=> model
        CreateMap<galmeren_contract_value_detail, GalmeRenContractValueDetailModel>();
        CreateMap<GalmeRenContractValueDetailModel, galmeren_contract_value_detail>();

        //status report entity <=> model
        CreateMap<elev_status_report, ElevStatusReportModel>();
        CreateMap<ElevStatusReportModel, elev_status_report>();

        //status report changed item entity <=> model
        CreateMap<elev_status_report_changed_item, ElevStatusReportChangedItemModel>();
        // Keys are ignored here the same way. Id, ProductId and ElevStatusReportId come only from
        // the entity being updated or from the caller, never from the posted model.
        CreateMap<ElevStatusReportChangedItemModel, elev_status_report_changed_item>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevStatusReportId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());

        //gen guids elevator and hook entity <=> model
        CreateMap<elev_gen_guids_and_hook, ElevGenGuidsAndHookModel>();
        CreateMap<ElevGenGuidsAndHookModel, elev_gen_guids_and_hook>();

        //gen guids elevator and hook product entity <=> model
        CreateMap<elev_gen_guids_and_hook_product, ElevGenGuidsAndHookProductModel>();
        CreateMap<ElevGenGuidsAndHookProductModel, elev_gen_guids_and_hook_product>();

        //gen emergency security entity <=> model
        CreateMap<elev_gen_emergency_security, ElevGenEmergencySecurityModel>();
        CreateMap<ElevGenEmergencySecurityModel,elev_gen_emergency_security>();

        //gen emergency security product entity <=> model
        CreateMap<elev_gen_emergency_security_product, ElevGenEmergencySecurityProductModel>();
        CreateMap<ElevGenEmergencySecurityProductModel,elev_gen_emergency_security_product>();

        //gen cabin entity <=> model
        CreateMap<elev_gen_cabin, ElevGenCabinModel>();
        CreateMap<ElevGenCabinModel,elev_gen_cabin>();

        //gen cabin product entity <=> model
        CreateMap<elev_gen_cabin_product, ElevGenCabinProductModel>();
        // The cabin product row keeps its Id, ProductId and ElevGenCabinId. The caller must assign
        // these on a freshly created entity, or they stay 0.
        CreateMap<ElevGenCabinProductModel,elev_gen_cabin_product>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevGenCabinId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());

        //gen external door entity <=> model
        CreateMap<elev_gen_external_door, ElevGenExternalDoorModel>();
        CreateMap<ElevGenExternalDoorModel,elev_gen_external_door>();

        //gen external plate entity <=> model
        CreateMap<elev_gen_external_plate, ElevGenExternalPlateModel>();
        CreateMap<ElevGenExternalPlateModel,elev_gen_external_plate>();

        //gen internal plate entity <=> model
        CreateMap<elev_gen_internal_plate, ElevGenInternalPlateModel>();
        CreateMap<ElevGenInternalPlateModel,elev_gen_internal_plate>();
        
        //elev dimissal notice entity <=> model
        CreateMap<elev_dismissal_notice, ElevDismissalNoticeModel>();
        CreateMap<ElevDismissalNoticeModel,elev_dismissal_notice>();
        
        //elev dimissal notice detail entity <=> model
        CreateMap<elev_dismissal_notice_detail, ElevDismissalNoticeDetailModel>();
        // Id, ProductId and ElevDismissalNoticeId are never taken from the model. Mapping onto an
        // existing entity leaves the product and notice link unchanged.
        CreateMap<ElevDismissalNoticeDetailModel,elev_dismissal_notice_detail>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevDismissalNoticeId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());


        //contract extension entity <=> model
        CreateMap<elev_contract_extension, ElevContractExtensionModel>();
        CreateMap<ElevContractExtensionModel, elev_contract_extension>();

        //contract extension value entity <=> model
        CreateMap<elev_contractextension_value, ElevContractExtensionValueModel>();
        CreateMap<ElevContractExtensionValueModel, elev_contractextension_value>();

        //contract extension value installments entity <=> model
        CreateMap<elev_contractextension_value_installments, ElevContractExtensionValueInstallmentsModel>();
        // Installment rows map both ways with no ignored members. Any key members with matching
        // names are copied from the model.
        CreateMap<ElevContractExtensionValueInstallmentsModel, elev_contractextension_value_installments>();
        
        //elev receipt report entity <=> model
        CreateMap<elev_receipt_report, ElevReceiptReportModel>();
        CreateMap<ElevReceiptReportModel, elev_receipt_report>();

        //elev receipt report pledge entity <=> model
        CreateMap<elev_receipt_report_pledge, ElevReceiptReportPledgeModel>();
        CreateMap<ElevReceiptReportPledgeModel, elev_receipt_report_pledge>();
        

        //elev stage entity <=> model
        CreateMap<elev_stage, ElevStageModel>();
        // Stage header maps fully. Only the stage detail map below protects a member (IsWorking).
        CreateMap<ElevStageModel, elev_stage>();
        
        
        //elev stage detail entity <=> model
        CreateMap<elev_stage_detail, ElevStageDetailModel>();
        // IsWorking is never written from the form. An existing entity keeps its current IsWorking
        // value, and a new entity gets the type's default until set elsewhere.
        CreateMap<ElevStageDetailModel, elev_stage_detail>()
            .ForMember(entity => entity.IsWorking, options => options.Ignore());
        
        //elev stage resume entity <=> model
        CreateMap<elev_stage_resume, ElevStageResumeModel>();
        CreateMap<ElevStageResumeModel, elev_stage_resume>();
        
        //elev stage stop entity <=> model
        CreateMap<elev_stage_stop, ElevStageStopModel>();
        CreateMap<ElevStageStopModel, elev_stage_stop>();


        //elev resume reason entity <=> model
        CreateMap<elev_resume_reason, ElevResumeReasonModel>();
        CreateMap<ElevResumeReasonModel, elev_resume_reason>();
        
        
        //elev stage materials requisition entity <=> model
        CreateMap<elev_stage_materials_requisition, ElevStageMaterialsRequisitionModel>();
        CreateMap<ElevStageMaterialsRequisitionModel, elev_stage_materials_requisition>();
        
        
        //elev stage materials requisition detail entity <=> model
        CreateMap<elev_stage_materials_requisition_detail, ElevStageMaterialsRequisitionDetailModel>();
        // Requisition detail keys are ignored. For example, mapping onto a new entity gives Id 0,
        // ProductId 0 and ElevStageMaterialsRequisitionId 0 until the caller fills them.
        CreateMap<ElevStageMaterialsRequisitionDetailModel, elev_stage_materials_requisition_detail>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevStageMaterialsRequisitionId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());
        
        
        
        //elev material request entity <=> model
        CreateMap<elev_material_request, ElevMaterialRequestModel>();
        CreateMap<ElevMaterialRequestModel, elev_material_request>();
        
        
        //elev material request detail entity <=> model
        CreateMap<elev_material_request_detail, ElevMaterialRequestDetailModel>();
        // Material request detail keys are ignored in this direction only. Reading an entity into
        // a model still copies them, so the form can show and post them back without them being
        // applied.
        CreateMap<ElevMaterialRequestDetailModel, elev_material_request_detail>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevMaterialRequestId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());
        
        //elev stage type entity <=> model
        CreateMap<elev_stage_type, ElevStageTypeModel>();
        CreateMap<ElevStageTypeModel, elev_stage_type>();

        //elev stop type entity <=> model
        CreateMap<elev_stop_type, ElevStopTypeModel>();
        CreateMap<ElevStopTypeModel, elev_stop_type>();

        //product elev stage type entity <=> model
        CreateMap<elev_product_stage_type, ProductElevStageTypeModel>();
        // This reverse map builds a product-to-stage-type link row. Both foreign keys and Id are
        // ignored, so the pair that forms the link must be set by the caller, not by the form.
        CreateMap<ProductElevStageTypeModel, elev_product_stage_type>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevStageTypeId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());
        
        //product elev stop type entity <=> model
        CreateMap<elev_product_stop_type, ElevStopTypeProductModel>();
        // Link row between a product and a stop type. Id, ProductId and ElevStopTypeId stay as
        // they are on the destination.
        CreateMap<ElevStopTypeProductModel, elev_product_stop_type>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevStopTypeId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());

        //product elev door type entity <=> model
        CreateMap<elev_product_door_type, ProductElevDoorTypeModel>();
        // Link row between a product and a door type. Its keys are ignored for the same reason as
        // the other link rows.
        CreateMap<ProductElevDoorTypeModel, elev_product_door_type>()
            .ForMember(entity => entity.ProductId, options => options.Ignore())
            .ForMember(entity => entity.ElevDoorTypeId, options => options.Ignore())
            .ForMember(entity => entity.Id, options => options.Ignore());
        
        //elev maintenance card entity <=> model
        CreateMap<elev_maintenance_card, ElevMaintenanceCardModel>();
        // Maintenance card maps copy every same-named member both ways, including keys.
        CreateMap<ElevMaintenanceCardModel, elev_maintenance_card>();
        
        //elev maintenance card visits entity <=> model
        CreateMap<elev_maintenance_card_visits, ElevMaintenanceCardVisitsModel>();
        CreateMap<ElevMaintenanceCardVisitsModel, elev_maintenance_card_visits>();
        
        //elev maintenance contract entity <=> model
        CreateMap<elev_maintenance_contract, ElevMaintenanceContractModel>();
        CreateMap<ElevMaintenanceContractModel, elev_maintenance_contract>();
        
        //elev maintenance contract condition entity <=> model
        CreateMap<elev_maintenance_contract_condition, ElevMaintenanceContractConditionModel>();
        CreateMap<ElevMaintenanceContractConditionModel, elev_maintenance_contract_condition>();
        
        //elev maintenance contract value entity <=> model
        CreateMap<elev_maintenance_contract_value, ElevMaintenanceContractValueModel>();
        CreateMap<ElevMaintenanceContractValueModel, elev_maintenance_contract_value>();

        //elev maintenance contract value detail entity <=> model
        CreateMap<elev_maintenance_contract_value_detail, ElevMaintenanceContractValueDetailModel>();
        CreateMap<ElevMaintenanceContractValueDetailModel, elev_maintenance_contract_value_detail>();

        //elev warranty maintenance certificate entity <=> model
        CreateMap<elev_warranty_maintenance_certificate, ElevWarrantyMaintenanceCertificateModel>();
        CreateMap<ElevWarrantyMaintenanceCertificateModel, elev_warranty_maintenance_certificate>();

    }
}
