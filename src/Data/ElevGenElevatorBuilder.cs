/*
 * Maps the central elevator table. Each row links one catalog Product to one row in each of these
 * tables: type, build type, operation device, operation method, machine room site, machine type
 * and machine position. It also links to the corporation and the quote it belongs to. Finally, it
 * links to the external door, guids and hook, cabin, internal plate, external plate, emergency
 * security and additional work tables. Every reference is an integer foreign key that cascades on
 * delete.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Data.Extensions;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Ixtetia.Domain;
using Nop.Core.Domain.Catalog;

namespace Nop.Plugin.FenriNia.Ixtetia.Data;

public class ElevGenElevatorBuilder : NopEntityBuilder<elev_gen_elevator>
{
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
        // All seventeen keys cascade, so deleting any one referenced row deletes every elevator
        // that uses it, even when that row is shared, such as an elevator type. The ElevMachineId
        // column points at elev_machine_type. All column names are literals that must match the
        // entity's property names.
        table.WithColumn("ProductId")
            .AsInt32()
            .ForeignKey<Product>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevTypeId")
            .AsInt32()
            .ForeignKey<elev_type>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevBuildTypeId")
            .AsInt32()
            .ForeignKey<elev_build_type>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevOperationDeviceId")
            .AsInt32()
            .ForeignKey<elev_operation_device>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevOperationMethodId")
            .AsInt32()
            .ForeignKey<elev_operation_method>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevMachineRoomSiteId")
            .AsInt32()
            .ForeignKey<elev_machine_room_site>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("CorporationId")
            .AsInt32()
            .ForeignKey<elev_corporation>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("QuoteId")
            .AsInt32()
            .ForeignKey<elev_quote>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevMachineId")
            .AsInt32()
            .ForeignKey<elev_machine_type>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevMachinePositionId")
            .AsInt32()
            .ForeignKey<elev_machine_position>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenExternalDoorId")
            .AsInt32()
            .ForeignKey<elev_gen_external_door>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenGuidsAndHookId")
            .AsInt32()
            .ForeignKey<elev_gen_guids_and_hook>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenCabinId")
            .AsInt32()
            .ForeignKey<elev_gen_cabin>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenInternalPlateId")
            .AsInt32()
            .ForeignKey<elev_gen_internal_plate>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenExternalPlateId")
            .AsInt32()
            .ForeignKey<elev_gen_external_plate>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevGenEmergencySecurityId")
            .AsInt32()
            .ForeignKey<elev_gen_emergency_security>(onDelete: System.Data.Rule.Cascade)
            .WithColumn("ElevAdditionalWorkId")
            .AsInt32()
            .ForeignKey<elev_additional_work>(onDelete: System.Data.Rule.Cascade);
    }
}
