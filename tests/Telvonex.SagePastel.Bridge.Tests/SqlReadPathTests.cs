// End-to-end: the host's SQL read path (EvolutionSqlReader over CompanyDatabaseResolver) against the
// SQL Server stand-in loaded with the sample company database (stubs/SqlServerStandIn/sample-company.sql).
using Microsoft.Extensions.Logging.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Sql;
using Telvonex.SagePastel.Bridge.Tests.StandIn;
using Xunit;

namespace Telvonex.SagePastel.Bridge.Tests;

public sealed class SqlReadPathTests
{
    static EvolutionSqlReader Reader(SqlStandIn sql)
    {
        var pastel = new BridgeConfig.PastelSection
        {
            SqlServer = sql.Server, CompanyDatabase = "SampleCo", SqlUser = "sa", SqlPassword = "standin",
            CurrencyMode = CurrencyMode.SingleCurrency, HomeCurrencyCode = "ZAR",
        };
        return new EvolutionSqlReader(new CompanyDatabaseResolver(pastel), NullLogger<EvolutionSqlReader>.Instance, pastel);
    }

    [Fact]
    public async Task Billing_periods_come_from_the_company_database_newest_first()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        var reader = Reader(sql);

        var result = await reader.GetBillingPeriodsAsync(null, CancellationToken.None);

        Assert.False(result.IsError, result.IsError ? result.FirstError.Description : "");
        Assert.Equal(12, result.Value.Length);
        Assert.Equal("202612", result.Value[0].Period);
        Assert.Equal(new DateTime(2026, 12, 31), result.Value[0].EndDate);
        Assert.Equal("202601", result.Value[result.Value.Length - 1].Period);
    }

    [Fact]
    public async Task A_statement_lists_each_row_under_its_own_PostAR_id()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        var reader = Reader(sql);

        var statement = await reader.GenerateStatementAsync("SCH001", 2026, 10, null, CancellationToken.None);

        // INV1002 is PostAR row 3 of account link 1.
        Assert.False(statement.IsError, statement.IsError ? statement.FirstError.Description : "");
        var row = Assert.Single(statement.Value.Transactions);
        Assert.Equal(("3", "INV1002"), (row.ErpTransactionId, row.ErpReference));
    }
}
