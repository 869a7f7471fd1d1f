// The vendored SDK (007 SyreTra, 008 SyreTra.Common): the lot classes written from their callers and the
// encryption that 008 now builds, through the SDK's own code. The database ones run against the SQL Server
// stand-in loaded with the sample company plus the lot tables; the SDK
// is opened the way a licensed caller opens it, with only its licence state set from here.
using SyreTra;
using SyreTra.Common.Encryption;
using CommonUtils = SyreTra.Common.Util.Utils;
using Telvonex.SagePastel.Bridge.Tests.StandIn;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public sealed class SyreTraSdkDatabase : IDisposable
{
    const string Lots = @"
USE SampleCo;
GO
CREATE TABLE _etblLotStatus (
    idLotStatus int IDENTITY(1,1) PRIMARY KEY, cLotStatusDescription varchar(50), bAllowPurchases bit, bAllowSales bit,
    _etblLotStatus_iBranchID int, _etblLotStatus_dCreatedDate datetime, _etblLotStatus_dModifiedDate datetime,
    _etblLotStatus_iCreatedBranchID int, _etblLotStatus_iModifiedBranchID int, _etblLotStatus_iCreatedAgentID int, _etblLotStatus_iModifiedAgentID int);
CREATE TABLE _etblLotTracking (
    idLotTracking int IDENTITY(1,1) PRIMARY KEY, cLotDescription varchar(50), iStockID int, iLotStatusID int, dExpiryDate datetime,
    bIsActive bit, dLastGRVDate datetime, _etblLotTracking_iBranchID int, _etblLotTracking_dCreatedDate datetime,
    _etblLotTracking_dModifiedDate datetime, _etblLotTracking_iCreatedBranchID int, _etblLotTracking_iModifiedBranchID int,
    _etblLotTracking_iCreatedAgentID int, _etblLotTracking_iModifiedAgentID int);
CREATE TABLE _etblLotTrackingQty (
    idLotTrackingQty int IDENTITY(1,1) PRIMARY KEY, iLotTrackingID int, iWarehouseID int, fQtyOnHand float, fQtyPurchased float,
    fQtySold float, fQtyAdjustOut float, fQtyAdjustIn float, fQtyToSupplier float, fQtyFromClient float, fQtyFromWarehouse float,
    fQtyToWarehouse float, fQtyReserved float, fQtyJCWIP float, fQtyMFWIP float, _etblLotTrackingQty_iBranchID int,
    _etblLotTrackingQty_dCreatedDate datetime, _etblLotTrackingQty_dModifiedDate datetime, _etblLotTrackingQty_iCreatedBranchID int,
    _etblLotTrackingQty_iModifiedBranchID int, _etblLotTrackingQty_iCreatedAgentID int, _etblLotTrackingQty_iModifiedAgentID int,
    iBinLocationID int);
INSERT INTO _etblLotStatus (cLotStatusDescription, bAllowPurchases, bAllowSales) VALUES ('Released', 1, 1);
INSERT INTO _etblLotTracking (cLotDescription, iStockID, iLotStatusID, dExpiryDate, bIsActive) VALUES ('L1', 7, 1, '2027-06-30', 1);
INSERT INTO _etblLotTracking (cLotDescription, iStockID, iLotStatusID, bIsActive) VALUES ('L1', 8, 1, 1);
INSERT INTO _etblLotTrackingQty (iLotTrackingID, iWarehouseID, iBinLocationID, fQtyOnHand, fQtyReserved, fQtyJCWIP) VALUES (1, 2, 0, 10, 4, 3);
INSERT INTO _etblLotTrackingQty (iLotTrackingID, iWarehouseID, iBinLocationID, fQtyOnHand, fQtyReserved, fQtyJCWIP) VALUES (2, 3, 4, 8, 1, 0);
GO
";

    public SqlStandIn Sql { get; } = new SqlStandIn(SqlStandIn.SampleCompanyScript, Lots);

    /// <summary>Opens the SDK on the calling thread (its connections and licence state are per thread).</summary>
    public void Open()
    {
        SyreTra.Internal.EvoSqlApiBase.Legit = true;
        DatabaseContext.CreateCommonDBConnection(ConnectionString("Common"));
        DatabaseContext.CreateConnection(ConnectionString("SampleCo"));
    }

    // The SDK's own System.Data.SqlClient takes the classic keywords only.
    string ConnectionString(string database) => $"Data Source={Sql.Server};Initial Catalog={database};User ID=sa;Password=standin";

    public void Dispose() => Sql.Dispose();
}

// The SDK keeps process-wide commands and defaults: its tests run one at a time.
[Collection("SyreTra SDK posting")]
public sealed class SyreTraSdkTests : IClassFixture<SyreTraSdkDatabase>
{
    readonly SyreTraSdkDatabase _db;

    public SyreTraSdkTests(SyreTraSdkDatabase db) => _db = db;

    [Fact]
    public void A_lot_has_free_what_is_on_hand_less_reserved_and_a_return_only_what_is_in_job_WIP()
    {
        _db.Open();
        var lot = new Lot(Lot.Find(7, "L1"));

        Assert.Equal("Released", lot.Status.Description);
        Assert.True(lot.CheckQtyAvailable(6, 2, 0, out var free));
        Assert.Equal(6, free);
        Assert.False(lot.CheckQtyAvailable(7, 2, 0, out _));
        Assert.False(lot.CheckQtyAvailable(5, 2, 0, true, out var wip));
        Assert.Equal(3, wip);
        Assert.False(lot.CheckQtyAvailable(1, 9, 0, out var elsewhere));
        Assert.Equal(0, elsewhere);
    }

    [Fact]
    public void Reserving_adds_to_the_lots_row_for_the_bin_and_makes_the_row_where_the_bin_has_none()
    {
        _db.Open();
        var lot = new Lot(Lot.Find(8, "L1"));

        lot.ReserveQty(2, 3, 4);
        lot.ReserveQty(5, 3, 6);
        lot.ReserveQty(-1, 3, 6);

        lot.CheckQtyAvailable(0, 3, 4, out var free);
        Assert.Equal(8 - 1 - 2, free);
        Assert.Equal(4.0, Convert.ToDouble(DatabaseContext.ExecuteCommandScalar(
            "select fQtyReserved from _etblLotTrackingQty where iLotTrackingID = 2 and iWarehouseID = 3 and iBinLocationID = 6")));
    }

    [Fact]
    public void A_lot_number_is_resolved_per_item_and_one_the_item_lacks_stays_new_on_that_item()
    {
        _db.Open();
        var known = new Lot("L1");
        known.FindExisting(8);
        var unknown = new Lot("L9");
        unknown.FindExisting(8);

        Assert.Equal(Lot.Find(8, "L1"), known.ID);
        Assert.NotEqual(Lot.Find(7, "L1"), known.ID);
        Assert.False(known.IsDirty);
        Assert.Equal(0, unknown.ID);
        Assert.Equal(8, unknown.InventoryItemID);
        Assert.True(unknown.IsDirty);
    }

    [Fact]
    public void A_password_the_SDK_encrypts_validates_through_SyreTra_Common_and_decrypts_back()
    {
        var stored = EvolutionEncryption.Encrypt("s3cret!");

        Assert.NotEqual("s3cret!", stored);
        Assert.True(CommonUtils.ValidatePassword("s3cret!", stored));
        Assert.False(CommonUtils.ValidatePassword("S3cret!", stored));
        Assert.Equal("s3cret!", EvolutionEncryption.Decrypt(stored));
    }
}

// Documents of the SDK worked through its own classes against the stand-in's sample company.
[Collection("SyreTra SDK posting")]
public sealed class SyreTraSdkDocumentTests : IClassFixture<SyreTraSdkDatabase>
{
    readonly SyreTraSdkDatabase _db;

    public SyreTraSdkDocumentTests(SyreTraSdkDatabase db) => _db = db;

    [Fact]
    public void A_post_dated_cheques_tax_follows_a_changed_amount_at_its_tax_rate()
    {
        _db.Open();
        var cheque = new PostDatedCheque { TaxType = new TaxRate(1) };

        cheque.Amount = 100;
        cheque.Amount = 200;

        Assert.Equal(30, cheque.Tax);
    }
}
