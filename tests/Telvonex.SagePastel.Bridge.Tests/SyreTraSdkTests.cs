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

    // Documents

    [Fact]
    public void A_post_dated_cheques_tax_follows_a_changed_amount_at_its_tax_rate()
    {
        _db.Open();
        var cheque = new PostDatedCheque { TaxType = new TaxRate(1) };

        cheque.Amount = 100;
        cheque.Amount = 200;

        Assert.Equal(30, cheque.Tax);
    }

    // Record wrappers and user fields

    [Fact]
    public void A_user_field_made_for_a_record_without_a_stored_value_saves_it_against_that_record()
    {
        _db.Open();
        var id = NewUserField("ufTableID", 1);
        var field = new UserDefinedField(id, 42);

        field.Save();

        Assert.Equal(42L, field.TableID);
        Assert.Equal(42L, Convert.ToInt64(Scalar("select TableID from _etblUserHistLink where UserDictID = @id", ("@id", id))));
    }

    [Fact]
    public void A_cloned_user_field_leaves_the_original_updating_its_stored_value()
    {
        _db.Open();
        var id = NewUserField("ufClone", 1);
        Scalar("INSERT INTO _etblUserHistLink (UserDictID, TableID, UserValue) VALUES (@id, 7, 'a')", ("@id", id));
        var field = new UserDefinedField(id, 7);

        field.Clone();
        field.Value = "b";
        field.Save();

        Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from _etblUserHistLink where UserDictID = @id", ("@id", id))));
        Assert.Equal("b", Scalar("select UserValue from _etblUserHistLink where UserDictID = @id", ("@id", id)));
    }

    [Fact]
    public void An_inventory_user_field_reads_back_as_inventory_and_an_any_module_one_does_not()
    {
        _db.Open();
        NewUserField("ufInventory", 2);
        NewUserField("ufAnyModule", 3);

        Assert.Equal(Module.Inventory, UserField.ReturnModule("ufInventory", UDFTableName.InvoiceLine));
        Assert.NotEqual(-1, UserField.FindByNameModuleTableName("ufInventory", Module.Inventory, UDFTableName.InvoiceLine));
        Assert.NotEqual(Module.Inventory, UserField.ReturnModule("ufAnyModule", UDFTableName.InvoiceLine));
    }

    /// <summary>Adds a string field on invoice lines with the given module option; makes the user field tables first.</summary>
    static int NewUserField(string name, int moduleOptions)
    {
        DatabaseContext.ExecuteCommandNonQuery(@"
IF OBJECT_ID('_rtblUserDict') IS NULL
    CREATE TABLE _rtblUserDict (idUserDict int IDENTITY(1,1) PRIMARY KEY, cFieldName varchar(50), cFieldDescription varchar(50),
        iFieldType int, cTableName varchar(50), cDefaultValue varchar(255), iModuleOptions int)
IF OBJECT_ID('_etblUserHistLink') IS NULL
    CREATE TABLE _etblUserHistLink (idUserHistLink bigint IDENTITY(1,1) PRIMARY KEY, UserDictID int, TableID bigint, UserValue varchar(1024),
        LastModifiedDate datetime, _etblUserHistLink_iBranchID int, _etblUserHistLink_dCreatedDate datetime, _etblUserHistLink_dModifiedDate datetime,
        _etblUserHistLink_iCreatedBranchID int, _etblUserHistLink_iModifiedBranchID int, _etblUserHistLink_iCreatedAgentID int, _etblUserHistLink_iModifiedAgentID int)");
        return Convert.ToInt32(Scalar(
            "INSERT INTO _rtblUserDict (cFieldName, iFieldType, cTableName, cDefaultValue, iModuleOptions) VALUES (@name, 0, '_btblInvoiceLines', '', @module) SELECT SCOPE_IDENTITY()",
            ("@name", name), ("@module", moduleOptions)));
    }

    /// <summary>Runs SQL on the SDK's connection with its values as parameters.</summary>
    static object Scalar(string sql, params (string Name, object Value)[] parameters)
    {
        var cmd = DatabaseContext.DBConnection.CreateCommand();
        cmd.CommandText = sql;
        foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value);
        return DatabaseContext.ExecuteCommandScalar(cmd);
    }
}

public sealed class SyreTraSdkSecurityAndVersionTests
{
    [Fact]
    public void Quoted_text_with_quotes_inside_is_escaped_and_a_literal_is_kept()
    {
        Assert.Equal("'''Rock ''n'' roll'''", SyreTra.Internal.SqlQueryBuilder.Utils.quoteEscape("'Rock 'n' roll'"));
        Assert.Equal("'it''s'", SyreTra.Internal.SqlQueryBuilder.Utils.quoteEscape("'it''s'"));
    }

    [Fact]
    public void A_build_number_of_100_or_more_stays_below_the_next_minor_version()
    {
        var build100 = new EvolutionVersion("12.1.100");
        var minor2 = new EvolutionVersion("12.2.0");

        Assert.True(build100 < minor2);
        Assert.False(build100.Equals(minor2));
    }
}

public sealed class SyreTraSdkCollectionTests
{
    [Fact]
    public void Grouping_the_attribute_quantities_of_no_stock_gives_an_empty_table()
    {
        var grouped = AttributesHelper.ListItemAttributeQuantitiesGrouped(null);

        Assert.Empty(grouped.Rows);
        Assert.True(grouped.Columns.Contains("QtyOnHand"));
    }
}
