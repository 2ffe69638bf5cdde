/*
 * Builds the table schema for elev_stage_materials_requisition by adding eight integer foreign-key
 * columns. They point to elev_contract, elev_gen_elevator, elev_stage_detail and elev_corporation,
 * and four of them point into the Customer table for the technician, installation engineer,
 * storekeeper and accountant. Every key uses cascade delete, so removing any referenced row
 * removes the requisition as well.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Data.Extensions;
using Nop.Core.Domain.Customers;
using System.Data;

namespace Nop.Plugin.FenriNia.Ixtetia.Data
{
    public class ElevStageMaterialsRequisitionBuilder : NopEntityBuilder<elev_stage_materials_requisition>
    {
        /// <summary>
        /// The four Customer keys are separate columns with no uniqueness rule, so one customer may
        /// fill several roles on a requisition, and each cascade acts on its own.
        /// </summary>
        public override void MapEntity(CreateTableExpressionBuilder table) => table
           .WithColumn(nameof(elev_stage_materials_requisition.ContractId)).AsInt32()
           .ForeignKey<elev_contract>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.ElevGenElevatorId)).AsInt32()
           .ForeignKey<elev_gen_elevator>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.TechnicianId)).AsInt32()
           .ForeignKey<Customer>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.StageId)).AsInt32()
           .ForeignKey<elev_stage_detail>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.InstallationEngineerId)).AsInt32()
           .ForeignKey<Customer>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.StoreKeeperId)).AsInt32()
           .ForeignKey<Customer>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.AccountantId)).AsInt32()
           .ForeignKey<Customer>(onDelete: Rule.Cascade)
           .WithColumn(nameof(elev_stage_materials_requisition.CorporationId)).AsInt32()
           .ForeignKey<elev_corporation>(onDelete: Rule.Cascade);
    }
}
