// The SDK's posting paths, through the SDK's own code (007 SyreTra) against the SQL Server stand-in
// loaded with the sample company: a receipt whose allocation is refused rolls back whole; a foreign receipt
// allocated at another rate books the exchange difference; a receipt code linked in a loop loads; with no
// registration the licence gate refuses.
// (The receipt and settlement through the bridge's routes: BridgeEndToEndTests.) Behind the gate only the
// SDK's own licence state is set, from here.
using System.Data;
using Microsoft.Data.SqlClient;
using SyreTra;
using Telvonex.SagePastel.Bridge.Tests.StandIn;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

/// <summary>
/// The SDK keeps process-wide commands and defaults that follow the last connection opened, so its
/// posting tests run alone.
/// </summary>
[CollectionDefinition("SyreTra SDK posting", DisableParallelization = true)]
public sealed class SdkPostingCollection
{
}

[Collection("SyreTra SDK posting")]
public sealed class SdkPostingPathTests
{
    // The SDK's own System.Data.SqlClient takes the classic keywords only.
    static string Classic(SqlStandIn sql, string database) =>
        $"Data Source={sql.Server};Initial Catalog={database};User ID=sa;Password=standin";

    static DataTable Rows(SqlStandIn sql, string query)
    {
        using var conn = new SqlConnection(sql.ConnectionString("SampleCo"));
        conn.Open();
        using var cmd = new SqlCommand(query, conn);
        var table = new DataTable();
        using (var reader = cmd.ExecuteReader()) table.Load(reader);
        return table;
    }

    /// <summary>
    /// Opens the SDK on this thread behind the licence gate: only its own per-thread licence state is set
    /// (licensed, and no serial left from an earlier SetLicense on this thread for the login to validate again).
    /// </summary>
    static void OpenBehindTheGate(SqlStandIn sql)
    {
        DatabaseContext.CreateCommonDBConnection(Classic(sql, "Common"));
        SetLicenceState(true);
        DatabaseContext.CreateConnection(Classic(sql, "SampleCo"));
    }

    static void SetLicenceState(bool legit)
    {
        SyreTra.Internal.EvoSqlApiBase.Legit = legit;
        SyreTra.Internal.EvoSqlApiBase.LicenseCode = "";
        SyreTra.Internal.EvoSqlApiBase.LicenseKey = "";
    }

    static CustomerTransaction Receipt(string account, string code, string reference) => new()
    {
        Customer = Customer.GetByCode(account),
        TransactionCode = TransactionCode.GetByCode(code, Module.AR),
        Date = new DateTime(2026, 12, 18), Description = "Receipt " + reference, Reference = reference, Reference2 = "",
    };

    [Fact]
    public void A_receipt_whose_allocation_is_refused_is_rolled_back_with_its_GL_lines_and_the_next_one_posts()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            var invoiceId = Convert.ToInt64(Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'INV1003'").Rows[0][0]);

            var refused = Receipt("SCH002", "PM", "P-78");
            refused.Amount = 2000;
            DatabaseContext.BeginTran();
            Assert.True(refused.Post());
            Assert.Throws<EvolutionException>(() => refused.Allocations.Add(new CustomerTransaction(invoiceId), 2500d));
            DatabaseContext.RollbackTran();

            Assert.Equal(0, Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'P-78'").Rows.Count);
            Assert.Equal(0, Rows(sql, "SELECT AutoIdx FROM PostGL").Rows.Count);
            Assert.Equal(6500d, Rows(sql, "SELECT DCBalance FROM Client WHERE Account = 'SCH002'").Rows[0][0]);

            var receipt = Receipt("SCH002", "PM", "P-79");
            receipt.Amount = 2000;
            DatabaseContext.BeginTran();
            Assert.True(receipt.Post());
            receipt.Allocations.Add(new CustomerTransaction(invoiceId), 2000d);
            receipt.Allocations.Save();
            DatabaseContext.CommitTran();

            Assert.Equal(6500 - 2000, new CustomerTransaction(invoiceId).Outstanding);
            var gl = Rows(sql, "SELECT AccountLink, Debit, Credit, cAuditNumber FROM PostGL WHERE Reference = 'P-79' ORDER BY AutoIdx");
            Assert.Equal(2, gl.Rows.Count);
            Assert.Equal(gl.Rows[0]["cAuditNumber"], Rows(sql, "SELECT cAuditNumber FROM PostAR WHERE Reference = 'P-79'").Rows[0][0]);
        }
        finally
        {
            SetLicenceState(false);
        }
    }

    [Fact]
    public void A_foreign_receipt_allocated_at_another_rate_posts_the_exchange_difference_to_the_customer_and_the_GL()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            // INV1004: USD 1000 booked at 18.5 (R18 500). USD 500 received at 18.2 settles USD 500 of it.
            var invoiceId = Convert.ToInt64(Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'INV1004'").Rows[0][0]);
            var receipt = Receipt("SCH003", "UPU", "P-USD1");
            receipt.ExchangeRate = 18.2;
            receipt.ForeignAmount = 500;
            DatabaseContext.BeginTran();
            Assert.True(receipt.Post());
            receipt.Allocations.Add(new CustomerTransaction(invoiceId), 500d);
            receipt.Allocations.Save();
            DatabaseContext.CommitTran();

            var invoice = new CustomerTransaction(invoiceId);
            Assert.Equal(500, invoice.ForeignOutstanding);
            Assert.Equal(18500 - 500 * 18.2 - 500 * (18.5 - 18.2), invoice.Outstanding, 2);
            // The difference, R150, is booked on the customer and to the exchange difference account.
            var ar = Rows(sql, "SELECT Debit, Credit FROM PostAR WHERE Reference = 'P-USD1' ORDER BY AutoIdx");
            Assert.Equal(2, ar.Rows.Count);
            Assert.Equal(150d, (double)ar.Rows[1]["Credit"], 2);
            var gl = Rows(sql, "SELECT a.Master_Sub_Account, g.Debit, g.Credit FROM PostGL g JOIN Accounts a ON a.AccountLink = g.AccountLink " +
                               "WHERE g.Reference = 'P-USD1' ORDER BY g.AutoIdx");
            Assert.Equal(("8410>001", 9100d), ((string)gl.Rows[0][0], Math.Round((double)gl.Rows[0][1], 2)));
            Assert.Equal(("SCH100", 9100d), ((string)gl.Rows[1][0], Math.Round((double)gl.Rows[1][2], 2)));
            Assert.Equal(("4550>000", 150d), ((string)gl.Rows[2][0], Math.Round((double)gl.Rows[2][1], 2)));
            Assert.Equal(("SCH100", 150d), ((string)gl.Rows[3][0], Math.Round((double)gl.Rows[3][2], 2)));
        }
        finally
        {
            SetLicenceState(false);
        }
    }

    [Fact]
    public void A_receipt_allocated_a_part_cent_amount_under_a_comma_decimal_culture_reloads_its_allocations()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        try
        {
            OpenBehindTheGate(sql);
            // A South African host: en-ZA writes 1000.25 as "1000,25".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-ZA");
            var invoiceId = Convert.ToInt64(Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'INV1003'").Rows[0][0]);
            var receipt = Receipt("SCH002", "PM", "P-80");
            receipt.Amount = 1000.25;
            DatabaseContext.BeginTran();
            Assert.True(receipt.Post());
            receipt.Allocations.Add(new CustomerTransaction(invoiceId), 1000.25);
            receipt.Allocations.Save();
            DatabaseContext.CommitTran();

            var invoice = new CustomerTransaction(invoiceId);
            Assert.Equal(6500 - 1000.25, invoice.Outstanding, 2);
            Assert.Equal(1000.25, invoice.Allocations[0].Amount, 2);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            SetLicenceState(false);
        }
    }

    [Fact]
    public void A_receipt_whose_code_is_linked_in_a_loop_loads_the_code_and_posts()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            // PM links to IN and IN back to PM.
            Rows(sql, "UPDATE TrCodes SET LinkID = (SELECT idTrCodes FROM TrCodes WHERE Code = 'IN' AND iModule = 5) WHERE Code = 'PM' AND iModule = 5");
            Rows(sql, "UPDATE TrCodes SET LinkID = (SELECT idTrCodes FROM TrCodes WHERE Code = 'PM' AND iModule = 5) WHERE Code = 'IN' AND iModule = 5");
            var receipt = Receipt("SCH002", "PM", "P-81");
            receipt.Amount = 100;
            Assert.True(receipt.Post());

            Assert.Equal(1, Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'P-81'").Rows.Count);
        }
        finally
        {
            SetLicenceState(false);
        }
    }

    [Fact]
    public void With_no_registration_in_the_common_database_the_licence_and_the_company_connection_are_refused()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        SetLicenceState(false);
        DatabaseContext.CreateCommonDBConnection(Classic(sql, "Common"));
        try
        {
            var refused = Assert.Throws<EvolutionException>(() => DatabaseContext.SetLicense("DE12345678", "ABCDEFGHIJKLMN"));
            Assert.Contains("registration", refused.Message, StringComparison.OrdinalIgnoreCase);
            var closed = Assert.Throws<EvolutionException>(() => DatabaseContext.CreateConnection(Classic(sql, "SampleCo")));
            Assert.Contains("SetLicense", closed.Message);
        }
        finally
        {
            SetLicenceState(false);
        }
    }
}
