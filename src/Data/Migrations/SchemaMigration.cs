/*
 * Brings the plugin's database schema up to date by creating each listed domain-entity table that
 * does not exist yet. It also adds one column and three named indexes to tables that an earlier
 * run already created. Each step first asks the live database through Schema.Table(...).Exists()
 * and only then queues a Create expression. This lets the migration run on an empty database, or
 * on one that already holds some of these tables, without trying to create anything twice. Table
 * names come from NameCompatibilityManager.GetTableName for the entity type. The NopMigration
 * attribute marks the run as an Update process, and AutoReversingMigration lets FluentMigrator
 * derive the Down step from the queued Create expressions.
 */
using FluentMigrator;
using Nop.Data.Extensions;
using Nop.Data.Mapping;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Ixtetia.Domain;

namespace Nop.Plugin.FenriNia.Ixtetia.Data.Migrations
{
    /// <summary>
    /// Represents a plugin schema migration
    /// </summary>
    [NopMigration("2023-09-22 12:41:38", "FenriNia.Ixtetia base schema", MigrationProcessType.Update)]
    public class SchemaMigration : AutoReversingMigration
    {
        #region Methods

        /// <summary>
        /// Collect the UP migration expressions
        /// </summary>
        public override void Up()
        {
            //create tables
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_contract_condition))).Exists())
                Create.TableFor<elev_maintenance_contract_condition>();
            
            // Every block below follows one pattern. The existence check queries the database
            // while Up is still collecting expressions, but Create.TableFor only queues the table,
            // built from the entity's mapping, to run after Up returns. The checks therefore see
            // the schema as it stood before this run, so each one tests only its own table; a
            // check for a table queued earlier in this method would still report it as missing.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_type))).Exists())
                Create.TableFor<elev_stage_type>();
            
            // Skipping an existing table leaves its columns exactly as they are. A column later
            // added to this entity's mapping would not reach an already created table unless a
            // Create.Column step like the one for elev_quote is added.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stop_type))).Exists())
                Create.TableFor<elev_stop_type>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(support_request))).Exists())
                Create.TableFor<support_request>();
            
            // The galmeren_ and elev_ tables are interleaved rather than grouped by prefix. Create
            // expressions execute in the order they are queued, so this listing order is the
            // creation order on a fresh database.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_supply))).Exists())
                Create.TableFor<galmeren_supply>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stop_reason))).Exists())
                Create.TableFor<elev_stop_reason>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_finishing))).Exists())
                Create.TableFor<elev_finishing>();
            
            // When only some tables are missing, only those are queued. For example, if
            // galmeren_supply exists but galmeren_contract_copy does not, the first check queues
            // nothing and this one queues a single create.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_contract_copy))).Exists())
                Create.TableFor<galmeren_contract_copy>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_introduction))).Exists())
                Create.TableFor<galmeren_introduction>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_opening))).Exists())
                Create.TableFor<galmeren_opening>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_corporation))).Exists())
                Create.TableFor<elev_corporation>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_machine_position))).Exists())
                Create.TableFor<elev_machine_position>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_machine_room_site))).Exists())
                Create.TableFor<elev_machine_room_site>();
            
            // elev_quote is the one table with a column upgrade. A new database gets the whole
            // table from its mapping, while an existing table goes to the else branch and is
            // patched one column at a time.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_quote))).Exists())
                Create.TableFor<elev_quote>();
            else
            {
                // EmployeeId is tested on its own, so a second run over the same database does not
                // try to add the column again. The new column is Int32 with a default of 0, so
                // inserts that leave EmployeeId out store 0.
                if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_quote))).Column("EmployeeId").Exists())
                    Create.Column("EmployeeId").OnTable(NameCompatibilityManager.GetTableName(typeof(elev_quote))).AsInt32().WithDefaultValue(0);
            }
            
            // An elev_quote table created fresh in this run skips the else branch entirely,
            // because TableFor already builds it from the mapping.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_bank))).Exists())
                Create.TableFor<elev_bank>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_operation_device))).Exists())
                Create.TableFor<elev_operation_device>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_operation_method))).Exists())
                Create.TableFor<elev_operation_method>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_manufacture_of))).Exists())
                Create.TableFor<elev_manufacture_of>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_build_type))).Exists())
                Create.TableFor<elev_build_type>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_machine_type))).Exists())
                Create.TableFor<elev_machine_type>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_door_type))).Exists())
                Create.TableFor<elev_door_type>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_type))).Exists())
                Create.TableFor<elev_type>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_additional_work))).Exists())
                Create.TableFor<elev_additional_work>();
            
            // Several entities come as a parent and detail pair, and the detail table appears
            // right after its parent, as here with elev_additional_work. The same holds for the
            // contract value, general condition, preparation work, stage, assay, dismissal,
            // requisition and material request pairs further down.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_additionalwork_detail))).Exists())
                Create.TableFor<elev_additionalwork_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_contract_value))).Exists())
                Create.TableFor<galmeren_contract_value>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_contract_value_detail))).Exists())
                Create.TableFor<galmeren_contract_value_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_generalcondition))).Exists())
                Create.TableFor<galmeren_generalcondition>();
            
            // The parent and its detail table are still checked independently. If the parent
            // exists but the detail table was dropped, only the detail table is recreated.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_general_condition_detail))).Exists())
                Create.TableFor<galmeren_general_condition_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_install))).Exists())
                Create.TableFor<galmeren_install>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_maintenance))).Exists())
                Create.TableFor<galmeren_maintenance>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_preparationwork))).Exists())
                Create.TableFor<galmeren_preparationwork>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_preparationwork_detail))).Exists())
                Create.TableFor<galmeren_preparationwork_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_purposeofcontract))).Exists())
                Create.TableFor<galmeren_purposeofcontract>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(galmeren_warrenty))).Exists())
                Create.TableFor<galmeren_warrenty>();
            
            // The elev_gen_ tables start here. Each _product table comes directly after the table
            // whose name it extends: guids and hook, emergency security and cabin.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_external_door))).Exists())
                Create.TableFor<elev_gen_external_door>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_external_plate))).Exists())
                Create.TableFor<elev_gen_external_plate>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_guids_and_hook))).Exists())
                Create.TableFor<elev_gen_guids_and_hook>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_guids_and_hook_product))).Exists())
                Create.TableFor<elev_gen_guids_and_hook_product>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_internal_plate))).Exists())
                Create.TableFor<elev_gen_internal_plate>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_emergency_security))).Exists())
                Create.TableFor<elev_gen_emergency_security>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_emergency_security_product))).Exists())
                Create.TableFor<elev_gen_emergency_security_product>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_cabin))).Exists())
                Create.TableFor<elev_gen_cabin>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_cabin_product))).Exists())
                Create.TableFor<elev_gen_cabin_product>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_gen_elevator))).Exists())
                Create.TableFor<elev_gen_elevator>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_contract))).Exists())
                Create.TableFor<elev_contract>();
            
            // The contract extension tables are queued in the order extension, value,
            // installments, each behind its own existence check.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_contract_extension))).Exists())
                Create.TableFor<elev_contract_extension>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_contractextension_value))).Exists())
                Create.TableFor<elev_contractextension_value>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_contractextension_value_installments))).Exists())
                Create.TableFor<elev_contractextension_value_installments>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage))).Exists())
                Create.TableFor<elev_stage>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_detail))).Exists())
                Create.TableFor<elev_stage_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_status_report))).Exists())
                Create.TableFor<elev_status_report>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_status_report_changed_item))).Exists())
                Create.TableFor<elev_status_report_changed_item>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay))).Exists())
                Create.TableFor<elev_changed_parts_assay>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_detail))).Exists())
                Create.TableFor<elev_changed_parts_assay_detail>();
            
            // The assay note and note detail tables follow the assay and assay detail pair, so
            // four related tables are queued back to back.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note))).Exists())
                Create.TableFor<elev_changed_parts_assay_note>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note_detail))).Exists())
                Create.TableFor<elev_changed_parts_assay_note_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_dismissal_notice))).Exists())
                Create.TableFor<elev_dismissal_notice>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_dismissal_notice_detail))).Exists())
                Create.TableFor<elev_dismissal_notice_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_materials_requisition))).Exists())
                Create.TableFor<elev_stage_materials_requisition>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_materials_requisition_detail))).Exists())
                Create.TableFor<elev_stage_materials_requisition_detail>();
            
            // The maintenance card and warranty card tables each have a visits table queued
            // immediately after them.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_card))).Exists())
                Create.TableFor<elev_maintenance_card>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_card_visits))).Exists())
                Create.TableFor<elev_maintenance_card_visits>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_material_request))).Exists())
                Create.TableFor<elev_material_request>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_material_request_detail))).Exists())
                Create.TableFor<elev_material_request_detail>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_receipt_report))).Exists())
                Create.TableFor<elev_receipt_report>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_receipt_report_pledge))).Exists())
                Create.TableFor<elev_receipt_report_pledge>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_warranty_card))).Exists())
                Create.TableFor<elev_warranty_card>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_warranty_card_visit))).Exists())
                Create.TableFor<elev_warranty_card_visit>();
            
            // elev_stop_reason is queued near the top of the list, while elev_resume_reason is
            // queued here, after elev_stage_stop and elev_stage_resume.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_stop))).Exists())
                Create.TableFor<elev_stage_stop>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_stage_resume))).Exists())
                Create.TableFor<elev_stage_resume>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_resume_reason))).Exists())
                Create.TableFor<elev_resume_reason>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_warranty_maintenance_certificate))).Exists())
                Create.TableFor<elev_warranty_maintenance_certificate>();
            
            // The three product link tables, for stage, stop and door type, share a second rule. A
            // missing table is created from its mapping with no explicit index step. An existing
            // table is instead checked for a named composite index, which is added if it is
            // absent, without rebuilding the table.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_stage_type))).Exists())
                Create.TableFor<elev_product_stage_type>();
            else
            {
                //create index
                if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_stage_type))).Index("IX_PMM_Product_and_ElevStageType").Exists())
                    Create.Index("IX_PMM_Product_and_ElevStageType").OnTable(NameCompatibilityManager.GetTableName(typeof(elev_product_stage_type))).OnColumn("ElevStageTypeId").Ascending()
                        .OnColumn("ProductId").Ascending()
                        .WithOptions().NonClustered();
            }
            
            // The index key is ElevStopTypeId first, then ProductId, both ascending and
            // non-clustered. With that column order, a query filtering on ElevStopTypeId, or on
            // both columns, can seek the index; one filtering on ProductId alone cannot seek it.
            // For example, stop type 3 with product 12 seeks straight to key (3, 12).
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_stop_type))).Exists())
                Create.TableFor<elev_product_stop_type>();
            else
            {
                //create index
                if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_stop_type))).Index("IX_PMM_Product_and_ElevStopType").Exists())
                    Create.Index("IX_PMM_Product_and_ElevStopType").OnTable(NameCompatibilityManager.GetTableName(typeof(elev_product_stop_type))).OnColumn("ElevStopTypeId").Ascending()
                        .OnColumn("ProductId").Ascending()
                        .WithOptions().NonClustered();
            }
            
            // The index is looked up by its name only. An index on the same two columns under a
            // different name would not be detected, and this one would be added alongside it.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_door_type))).Exists())
                Create.TableFor<elev_product_door_type>();
            else
            {
                //create index
                if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_product_door_type))).Index("IX_PMM_Product_and_ElevDoorType").Exists())
                    Create.Index("IX_PMM_Product_and_ElevDoorType").OnTable(NameCompatibilityManager.GetTableName(typeof(elev_product_door_type))).OnColumn("ElevDoorTypeId").Ascending()
                        .OnColumn("ProductId").Ascending()
                        .WithOptions().NonClustered();
            }
            
            // The maintenance contract value table and its detail table are queued before
            // elev_maintenance_contract, while elev_maintenance_contract_condition is queued first
            // of all at the top of Up.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_contract_value))).Exists())
                Create.TableFor<elev_maintenance_contract_value>();
            
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_contract_value_detail))).Exists())
                Create.TableFor<elev_maintenance_contract_value_detail>();
            
            // elev_maintenance_contract is the last expression queued, so on a fresh database it
            // is the last table created in this run.
            if (!Schema.Table(NameCompatibilityManager.GetTableName(typeof(elev_maintenance_contract))).Exists())
                Create.TableFor<elev_maintenance_contract>();
        }

        #endregion
    }
}
