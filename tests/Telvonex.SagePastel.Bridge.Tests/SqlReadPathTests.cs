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
    [Fact]
    public async Task Billing_periods_come_from_the_company_database_newest_first()
    {
        using var sql = new SqlStandIn(SqlStandIn.SampleCompanyScript);
        var pastel = new BridgeConfig.PastelSection
        {
            SqlServer = sql.Server, CompanyDatabase = "SampleCo", SqlUser = "sa", SqlPassword = "standin",
            CurrencyMode = CurrencyMode.SingleCurrency, HomeCurrencyCode = "ZAR",
        };
        var reader = new EvolutionSqlReader(new CompanyDatabaseResolver(pastel), NullLogger<EvolutionSqlReader>.Instance, pastel);

        var result = await reader.GetBillingPeriodsAsync(null, CancellationToken.None);

        Assert.False(result.IsError, result.IsError ? result.FirstError.Description : "");
        Assert.Equal(12, result.Value.Length);
        Assert.Equal("202612", result.Value[0].Period);
        Assert.Equal(new DateTime(2026, 12, 31), result.Value[0].EndDate);
        Assert.Equal("202601", result.Value[result.Value.Length - 1].Period);
    }
}
