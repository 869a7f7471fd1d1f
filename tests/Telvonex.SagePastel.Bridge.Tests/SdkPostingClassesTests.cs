// The SDK classes of the bridge's posting path (007 SyreTra): GL split allocations of a
// customer receipt (SplitAllocation(s), SplitTaxAllocation(s)), posted through the SDK against the SQL Server
// stand-in behind the licence gate (only the SDK's own licence state is set, from here), the rounding rule of
// the splits, and the login statistic.
using System.Data;
using Microsoft.Data.SqlClient;
using SyreTra;
using Telvonex.SagePastel.Bridge.Tests.StandIn;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

[Collection("SyreTra SDK posting")]
public sealed class SdkPostingClassesTests
{
    static string Classic(SqlStandIn sql, string database) =>
        $"Data Source={sql.Server};Initial Catalog={database};User ID=sa;Password=standin";

    static DataTable Rows(SqlStandIn sql, string database, string query)
    {
        using var conn = new SqlConnection(sql.ConnectionString(database));
        conn.Open();
        using var cmd = new SqlCommand(query, conn);
        var table = new DataTable();
        using (var reader = cmd.ExecuteReader()) table.Load(reader);
        return table;
    }

    static void OpenBehindTheGate(SqlStandIn sql)
    {
        DatabaseContext.CreateCommonDBConnection(Classic(sql, "Common"));
        // A serial refused by an earlier test on this thread would be validated again when the
        // company connection opens; behind the gate only Legit is held.
        SyreTra.Internal.EvoSqlApiBase.LicenseCode = SyreTra.Internal.EvoSqlApiBase.LicenseKey = "";
        SyreTra.Internal.EvoSqlApiBase.Legit = true;
        DatabaseContext.CreateConnection(Classic(sql, "SampleCo"));
    }

    static CustomerTransaction Receipt(string reference) => new()
    {
        Customer = Customer.GetByCode("SCH001"),
        TransactionCode = TransactionCode.GetByCode("PM", Module.AR),
        Date = new DateTime(2026, 12, 18), Description = "Receipt " + reference, Reference = reference, Reference2 = "",
    };

    static GLAccount Account(string code) => new(GLAccount.FindByCode(code));

    static void Post(CustomerTransaction receipt)
    {
        DatabaseContext.BeginTran();
        Assert.True(receipt.Post());
        DatabaseContext.CommitTran();
    }

    [Fact]
    public void A_receipt_split_over_two_GL_accounts_debits_each_split_instead_of_the_bank()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            var receipt = Receipt("S-1");
            receipt.SplitAllocations.Add(Account("1000>000"), "Sales part", 60);
            receipt.SplitAllocations.Add(Account("8410>001"), "", 40);
            Post(receipt);

            var gl = Rows(sql, "SampleCo", "SELECT a.Master_Sub_Account, g.Debit, g.Credit, g.Description FROM PostGL g JOIN Accounts a ON a.AccountLink = g.AccountLink WHERE g.Reference = 'S-1' ORDER BY g.AutoIdx");
            Assert.Equal(new[] { "1000>000 60 0 Sales part", "8410>001 40 0 Receipt S-1", "SCH100 0 100 Receipt S-1" },
                gl.Rows.Cast<DataRow>().Select(r => $"{r[0]} {r[1]} {r[2]} {r[3]}"));
            Assert.Equal(100d, Rows(sql, "SampleCo", "SELECT Credit FROM PostAR WHERE Reference = 'S-1'").Rows[0][0]);
        }
        finally
        {
            SyreTra.Internal.EvoSqlApiBase.Legit = false;
        }
    }

    [Fact]
    public void Taxed_splits_post_their_tax_to_the_tax_account_and_the_receipt_carries_it()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            var receipt = Receipt("T-1");
            receipt.Customer.ChargeTax = true;
            var code = (TransactionCode)receipt.TransactionCode;
            code.Taxable = true;
            code.TaxAccountID = GLAccount.FindByCode("9500>000");
            var standard = new TaxRate(1);
            receipt.SplitAllocations.Add(Account("1000>000"), "Fees", standard, 100);
            receipt.SplitAllocations.Add(Account("8410>001"), "Extras", standard, 33.33);
            Post(receipt);

            // 15% of 100 and of 33.33 (4.9995, rounded to 5.00): the receipt is 153.33 with 20 tax.
            var ar = Rows(sql, "SampleCo", "SELECT Credit, Tax_Amount FROM PostAR WHERE Reference = 'T-1'").Rows[0];
            Assert.Equal(153.33, (double)ar["Credit"], 2);
            Assert.Equal(20d, (double)ar["Tax_Amount"], 2);
            var tax = Rows(sql, "SampleCo", "SELECT g.Debit FROM PostGL g JOIN Accounts a ON a.AccountLink = g.AccountLink WHERE g.Reference = 'T-1' AND a.Master_Sub_Account = '9500>000' ORDER BY g.AutoIdx");
            Assert.Equal(new[] { 15d, 5d }, tax.Rows.Cast<DataRow>().Select(r => Math.Round((double)r[0], 2)));
            var totals = Rows(sql, "SampleCo", "SELECT SUM(Debit), SUM(Credit) FROM PostGL WHERE Reference = 'T-1'").Rows[0];
            Assert.Equal((double)totals[0], (double)totals[1], 2);
        }
        finally
        {
            SyreTra.Internal.EvoSqlApiBase.Legit = false;
        }
    }

    [Fact]
    public void A_rounding_difference_moves_onto_the_last_split_and_a_real_difference_is_left()
    {
        var splits = new SplitAllocationCollection();
        splits.Add(null, "a", 33.33);
        splits.Add(null, "b", 33.33);
        splits.Add(null, "c", 33.33);

        splits.ValidateRounding(100, 100);
        Assert.Equal(33.34, splits[2].Amount, 2);
        Assert.Equal(100d, splits.TotalAmount, 2);

        splits.ValidateRounding(150, 150);
        Assert.Equal(33.34, splits[2].Amount, 2);
    }

    [Fact]
    public void The_login_statistic_is_written_to_the_common_database()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        try
        {
            OpenBehindTheGate(sql);
            new LogStatistics(StatLogType.Login).Post();

            var xml = (string)Rows(sql, "Common", "SELECT xContainer FROM _etblStatistics").Rows[0][0];
            Assert.Contains("<StatsType>1</StatsType>", xml);
            Assert.Contains("<Database>SampleCo</Database>", xml);
            Assert.Contains("<CompanyName>" + DatabaseContext.CompanyName + "</CompanyName>", xml);
        }
        finally
        {
            SyreTra.Internal.EvoSqlApiBase.Legit = false;
        }
    }
}
