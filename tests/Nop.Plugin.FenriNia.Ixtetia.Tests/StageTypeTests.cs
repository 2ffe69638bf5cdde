/*
 * Checks that the products attached to a stage type are copied into a materials requisition
 * created for a stage detail of that type. The test creates the stage type through the admin form
 * and reads the new id from the redirect, then adds products 2 and 3 through the product popup. It
 * seeds a contract, elevator, corporation, stage and stage detail with InsertRowAsync, posts the
 * requisition form, and reads the detail rows back in SQL.
 */
using Nop.Host;

namespace Nop.Plugin.FenriNia.Ixtetia.Tests;

[Collection("host")]
public class StageTypeTests
{
    private readonly HostFixture _host;

    public StageTypeTests(HostFixture host)
    {
        _host = host;
    }

    private static FormUrlEncodedContent Form(params (string Name, object Value)[] fields)
    {
        // Values are formatted with the invariant culture, so numbers post as the same text on any
        // test machine. A repeated name such as SelectedProductIds posts several values for one
        // field.
        return new FormUrlEncodedContent(fields.Select(f => new KeyValuePair<string, string>(f.Name, Convert.ToString(f.Value, System.Globalization.CultureInfo.InvariantCulture))));
    }

    [Fact]
    public async Task StageTypeProductsReachTheRequisitionOfAStageDetailOfThatType()
    {
        var admin = await _host.SignInAsync(Installation.AdministratorEmail);
        var created = await admin.PostAsync("/Admin/ElevStageType/Create", Form(("Name", "Rails"), ("FullDescription", "guide rails"), ("save-continue", "")));
        // save-continue is expected to redirect to a URL whose last path segment is the new id;
        // for example, /Admin/ElevStageType/Edit/7 gives 7.
        var stageTypeId = int.Parse(created.Headers.Location.OriginalString.Split('/').Last());
        // Products 2 and 3 must already exist in the host's seeded database.
        await admin.PostAsync("/Admin/ElevStageType/ProductAddPopup", Form(("ParentId", stageTypeId), ("SelectedProductIds", 2), ("SelectedProductIds", 3), ("save", "")));

        var contractId = await _host.InsertRowAsync("elev_contract", new Dictionary<string, object> { ["ContractNum"] = "5001" });
        // With no values given, InsertRowAsync fills every required column with its plain default.
        var elevatorId = await _host.InsertRowAsync("elev_gen_elevator", new Dictionary<string, object>());
        var corporationId = await _host.InsertRowAsync("elev_corporation", new Dictionary<string, object> { ["Name"] = "Tower Co" });
        var stageId = await _host.InsertRowAsync("elev_stage", new Dictionary<string, object> { ["ContractId"] = contractId });
        // InsertRowAsync skips foreign-key checks, so TechnicianId 1 is stored whether or not such
        // a row exists.
        var stageDetailId = await _host.InsertRowAsync("elev_stage_detail", new Dictionary<string, object> { ["ElevStageId"] = stageId, ["ElevStageTypeId"] = stageTypeId, ["TechnicianId"] = 1 });

        // StageId carries the stage detail's id, not the elev_stage id.
        var requisition = await admin.PostAsync("/Admin/ElevStageMaterialsRequisition/Create", Form(
            ("Title", "Rails for floor 1"), ("RequestDateUtc", "2026-12-01"), ("ContractId", contractId), ("ElevGenElevatorId", elevatorId),
            ("CorporationId", corporationId), ("NumOfElevators", 1), ("TechnicianId", 1), ("InstallationEngineerId", 1),
            ("StoreKeeperId", 1), ("AccountantId", 1), ("StageId", stageDetailId), ("save", "")));
        Assert.Equal(System.Net.HttpStatusCode.Redirect, requisition.StatusCode);

        // Requires exactly products 2 and 3, in id order and each with quantity 0, among the
        // detail rows of requisitions for that stage detail.
        Assert.Equal("2,3", await _host.ScalarAsync(
            $"SELECT GROUP_CONCAT(d.ProductId ORDER BY d.ProductId) FROM elev_stage_materials_requisition_detail d JOIN elev_stage_materials_requisition r ON r.Id = d.ElevStageMaterialsRequisitionId WHERE r.StageId = {stageDetailId} AND d.Quantity = 0"));
    }
}
