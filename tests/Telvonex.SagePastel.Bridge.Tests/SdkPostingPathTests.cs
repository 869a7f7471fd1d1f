// The SDK's posting paths (issue 10), through the SDK's own code (007 SyreTra) against the SQL Server stand-in
// loaded with the sample company: a customer receipt with an allocation and a two-leg GL journal, read back
// through the SDK and from the rows the stand-in's procedures wrote; and the licence gate in force when no
// registration is held. Behind the gate only the SDK's own licence state is set, from here.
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

    [Fact]
    public void A_receipt_with_an_allocation_and_a_two_leg_journal_post_their_AR_and_GL_rows()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        DatabaseContext.CreateCommonDBConnection(Classic(sql, "Common"));
        SyreTra.Internal.EvoSqlApiBase.Legit = true;
        try
        {
            DatabaseContext.CreateConnection(Classic(sql, "SampleCo"));
            var invoiceId = Convert.ToInt64(Rows(sql, "SELECT AutoIdx FROM PostAR WHERE Reference = 'INV1003'").Rows[0][0]);
            var date = new DateTime(2026, 12, 18);

            var receipt = new CustomerTransaction
            {
                Customer = Customer.GetByCode("SCH002"),
                TransactionCode = TransactionCode.GetByCode("PM", Module.AR),
                Date = date, Description = "Unipay receipt P-77", Reference = "P-77", Reference2 = "",
            };
            receipt.Amount = 2000;
            DatabaseContext.BeginTran();
            Assert.True(receipt.Post());
            receipt.Allocations.Add(new CustomerTransaction(invoiceId), 2000d);
            receipt.Allocations.Save();
            DatabaseContext.CommitTran();

            var journalCode = new TransactionCode(Module.GL, "JNL");
            DatabaseContext.BeginTran();
            foreach (var (account, debit, credit) in new[] { ("8400>001", 150d, 0d), ("SCH100", 0d, 150d) })
            {
                var leg = new GLTransaction
                {
                    Account = new GLAccount(GLAccount.FindByCode(account)), Date = date,
                    Description = "Settlement S-1", Reference = "S-1", TransactionCode = journalCode,
                };
                if (debit != 0) leg.Debit = debit; else leg.Credit = credit;
                Assert.True(leg.Post());
            }
            DatabaseContext.CommitTran();

            // Through the SDK: the invoice is 2000 less outstanding, the journal's legs are listed.
            Assert.Equal(6500 - 2000, new CustomerTransaction(invoiceId).Outstanding);
            var legs = GLTransaction.List("Reference = 'S-1'");
            Assert.Equal(2, legs.Rows.Count);

            // The rows written: the receipt on the customer, allocated against the invoice and back.
            var ar = Rows(sql, $"SELECT AccountLink, Credit, Outstanding, cAllocs FROM PostAR WHERE AutoIdx = {receipt.ID}").Rows[0];
            Assert.Equal(2, Convert.ToInt32(ar["AccountLink"]));
            Assert.Equal(2000d, ar["Credit"]);
            Assert.Equal(0d, ar["Outstanding"]);
            Assert.StartsWith($"I={invoiceId};A=2000;", (string)ar["cAllocs"]);
            var invoice = Rows(sql, $"SELECT cAllocs FROM PostAR WHERE AutoIdx = {invoiceId}").Rows[0];
            Assert.StartsWith($"I={receipt.ID};A=2000;", (string)invoice["cAllocs"]);
            Assert.Equal(4500d, Rows(sql, "SELECT DCBalance FROM Client WHERE Account = 'SCH002'").Rows[0][0]);

            // GL: the receipt debits the code's bank and credits the customer group's control account;
            // the journal's two legs carry one audit number.
            var gl = Rows(sql, "SELECT a.Master_Sub_Account, g.Debit, g.Credit, g.Reference, g.cAuditNumber FROM PostGL g " +
                               "JOIN Accounts a ON a.AccountLink = g.AccountLink ORDER BY g.AutoIdx");
            Assert.Equal(4, gl.Rows.Count);
            Assert.Equal(("8400>001", 2000d, 0d, "P-77"), ((string)gl.Rows[0][0], (double)gl.Rows[0][1], (double)gl.Rows[0][2], (string)gl.Rows[0][3]));
            Assert.Equal(("SCH100", 0d, 2000d, "P-77"), ((string)gl.Rows[1][0], (double)gl.Rows[1][1], (double)gl.Rows[1][2], (string)gl.Rows[1][3]));
            Assert.Equal(("8400>001", 150d, 0d, "S-1"), ((string)gl.Rows[2][0], (double)gl.Rows[2][1], (double)gl.Rows[2][2], (string)gl.Rows[2][3]));
            Assert.Equal(("SCH100", 0d, 150d, "S-1"), ((string)gl.Rows[3][0], (double)gl.Rows[3][1], (double)gl.Rows[3][2], (string)gl.Rows[3][3]));
            Assert.Equal(gl.Rows[2][4], gl.Rows[3][4]);
            Assert.NotEqual(gl.Rows[0][4], gl.Rows[2][4]);
        }
        finally
        {
            SyreTra.Internal.EvoSqlApiBase.Legit = false;
        }
    }

    [Fact]
    public void With_no_registration_in_the_common_database_the_licence_and_the_company_connection_are_refused()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        SyreTra.Internal.EvoSqlApiBase.Legit = false;
        DatabaseContext.CreateCommonDBConnection(Classic(sql, "Common"));

        var refused = Assert.Throws<EvolutionException>(() => DatabaseContext.SetLicense("DE12345678", "ABCDEFGHIJKLMN"));
        Assert.Contains("registration", refused.Message, StringComparison.OrdinalIgnoreCase);
        var closed = Assert.Throws<EvolutionException>(() => DatabaseContext.CreateConnection(Classic(sql, "SampleCo")));
        Assert.Contains("SetLicense", closed.Message);
    }
}
