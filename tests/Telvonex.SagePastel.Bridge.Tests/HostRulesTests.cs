using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Allocation;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Xunit;
using Row = Telvonex.SagePastel.Bridge.Host.Hosting.BridgeConfig.ReceiptRouteRow;

namespace Telvonex.SagePastel.Bridge.Tests;

public class HostRulesTests
{
    private static BridgeConfig.PastelSection Routes(params Row[] rows) => new() { ReceiptRoutes = rows.ToList() };

    [Fact]
    public void Counter_route_takes_the_most_specific_matching_row()
    {
        var pastel = Routes(
            new Row { Provider = "CASH", TransactionCode = "ANY" },
            new Row { Fund = "HSE", Provider = "CASH", Currency = "USD", TransactionCode = "HSE-USD" },
            new Row { Fund = "HSE", Provider = "CASH", Currency = "ZWG", TransactionCode = "HSE-ZWG" });

        Assert.Equal("HSE-USD", pastel.ResolveRoute("HSE001", "usd", "cash", null).TransactionCode);
        Assert.Equal("ANY", pastel.ResolveRoute("WAT001", "USD", "CASH", null).TransactionCode);
        Assert.True(pastel.ResolveRoute("HSE001", "USD", "ECOCASH", null).IsRefused);
    }

    [Fact]
    public void Counter_route_is_refused_when_equally_close_rows_disagree_and_unrouted_payments_use_fund_routing()
    {
        var pastel = Routes(
            new Row { Fund = "HSE", Provider = "CASH", TransactionCode = "A" },
            new Row { Provider = "CASH", Currency = "USD", TransactionCode = "B" });

        Assert.True(pastel.ResolveRoute("HSE001", "USD", "CASH", "").IsRefused);
        // No provider: not a counter payment, so the install-wide code applies.
        Assert.Equal("PM", pastel.ResolveRoute("HSE001", "USD", null, null).TransactionCode);
    }

    [Fact]
    public void Refund_takes_the_refund_code_of_its_route_and_is_refused_when_the_winners_disagree()
    {
        var agreed = Routes(new Row { Fund = "HSE", Provider = "CASH", TransactionCode = "RC", RefundTransactionCode = "RF" });
        var split = Routes(
            new Row { Fund = "HSE", Provider = "CASH", TransactionCode = "RC", RefundTransactionCode = "RF" },
            new Row { Provider = "CASH", Currency = "USD", TransactionCode = "RC", RefundTransactionCode = "RG" });
        var refund = new CreateTransactionRequest { Kind = "Refund", AccountNumber = "HSE001", Currency = "USD", Provider = "CASH" };

        Assert.Equal("RF", CounterPosting.Resolve(agreed, refund, new[] { "RF" }).TransactionCode);
        Assert.True(CounterPosting.Resolve(split, refund, new[] { "RF", "RG" }).IsRefused);
    }

    [Fact]
    public void Effective_matching_mode_follows_the_legacy_switches_when_unset()
    {
        Assert.Equal(MatchingMode.SingleInvoice, new BridgeConfig.PastelSection().EffectiveMatchingMode);
        Assert.Equal(MatchingMode.Unmatched, new BridgeConfig.PastelSection { AutoAllocate = false }.EffectiveMatchingMode);
        Assert.Equal(MatchingMode.Unmatched, new BridgeConfig.PastelSection { LedgerMode = LedgerMode.BalanceForward }.EffectiveMatchingMode);
        Assert.Equal(MatchingMode.SingleInvoice, new BridgeConfig.PastelSection { MatchingMode = MatchingMode.OpenItems }.EffectiveMatchingMode);
        Assert.Equal(MatchingMode.WorksheetTargeted, new BridgeConfig.PastelSection { MatchingMode = MatchingMode.Targeted }.EffectiveMatchingMode);
    }

    [Fact]
    public void Balance_forward_accounts_are_matched_only_under_explicit_open_items()
    {
        var oldestFirst = new BridgeConfig.PastelSection { MatchingMode = MatchingMode.OldestFirst };
        var openItems = new BridgeConfig.PastelSection { MatchingMode = MatchingMode.OpenItems };

        Assert.Equal(MatchingMode.Unmatched, ReceiptMatching.Decide(oldestFirst, isBalanceForward: true, preFiscalised: false));
        Assert.Equal(MatchingMode.SingleInvoice, ReceiptMatching.Decide(openItems, isBalanceForward: true, preFiscalised: false));
        Assert.Equal(MatchingMode.WorksheetTargeted, ReceiptMatching.Decide(oldestFirst, isBalanceForward: false, preFiscalised: true));
    }

    private static OpenItem Bill(long id, int day, decimal outstanding, string? currency = null) =>
        new() { TransactionId = id, Date = new DateTimeOffset(2026, 1, day, 0, 0, 0, TimeSpan.Zero), Outstanding = outstanding, Currency = currency };

    [Fact]
    public void Planner_settles_oldest_bills_first_and_skips_other_currencies()
    {
        var plan = AllocationPlanner.Plan(150m, new[] { Bill(3, 20, 80m), Bill(1, 5, 100m), Bill(2, 10, 40m, "USD") });

        Assert.Equal(new[] { 1L, 3L }, plan.Allocations.Select(a => a.TransactionId));
        Assert.Equal(new[] { 100m, 50m }, plan.Allocations.Select(a => a.Amount));
        Assert.Equal(0m, plan.Residual);
        Assert.Equal(2L, Assert.Single(plan.SkippedForCurrency).TransactionId);
    }

    [Fact]
    public void Targeted_plan_refuses_more_than_the_bill_owes()
    {
        var open = new[] { Bill(7, 1, 30m) };
        var ok = ReceiptMatching.Plan(MatchingMode.WorksheetTargeted, 50m, null!, open,
            new[] { new ReceiptAllocationTarget { TransactionId = "7", Amount = 30m } });
        var over = ReceiptMatching.Plan(MatchingMode.WorksheetTargeted, 50m, null!, open,
            new[] { new ReceiptAllocationTarget { TransactionId = "7", Amount = 31m } });

        Assert.Equal(20m, ok.Value.Residual);
        Assert.True(over.IsError);
    }

    [Fact]
    public void Vat_reconstruction_spreads_the_lump_vat_and_refuses_a_mismatch()
    {
        var tax = new BridgeConfig.TaxSection
        {
            VatCarrierCodes = { "VAT" },
            ServiceRates = { ["WATER"] = 15m, ["*"] = 0m },
        };
        var lines = new List<SourceInvoiceLine>
        {
            new() { ServiceCode = "WATER", Amount = 100m },
            new() { ServiceCode = "RATES", Amount = 50m },
            new() { ServiceCode = "VAT", Amount = 15m },
        };

        var rebuilt = VatReconstructor.Reconstruct(lines, tax);
        Assert.Equal(new[] { 115m, 50m }, rebuilt.Value.Select(l => l.Amount));
        Assert.Equal(new[] { 15m, 0m }, rebuilt.Value.Select(l => l.TaxRate));

        lines[2] = lines[2] with { Amount = 16m };
        Assert.True(VatReconstructor.Reconstruct(lines, tax).IsError);
    }

    [Fact]
    public void Fiscal_summary_rates_vat_on_the_net_base()
    {
        var info = FiscalSummary.ToTaxInfo(new[] { new FiscalLine { ServiceCode = "WATER", Amount = 115m, VatAmount = 15m, TaxRate = 15m } });

        var category = Assert.Single(info.VatByCategories);
        Assert.Equal(100m, category.BaseAmount);
        Assert.Equal(15m, category.EffectiveRate);
    }

    [Fact]
    public void Service_classification_uses_code_then_wildcard_and_marks_vat_carriers()
    {
        var tax = new BridgeConfig.TaxSection { VatCarrierCodes = { "VAT" }, ServiceRates = { ["WATER"] = 15m } };

        Assert.Equal((ServiceTaxClass.Standard, 15m), tax.ClassifyService("water"));
        Assert.Equal((ServiceTaxClass.VatCarrier, 0m), tax.ClassifyService("VAT"));
        Assert.Equal((ServiceTaxClass.Unrated, 0m), tax.ClassifyService("RATES"));
        tax.ServiceRates["*"] = 0m;
        Assert.Equal((ServiceTaxClass.ZeroRated, 0m), tax.ClassifyService("RATES"));
    }

    [Fact]
    public void Cross_currency_tender_converts_through_home()
    {
        var booked = CrossCurrencyTender.Convert(100m, "ZWG", "USD", "ZAR", tenderRatePerHome: 13.5m, accountRatePerHome: 27m);

        Assert.Equal(50m, booked.Value.BookedAmount);
    }

    [Fact]
    public void Foreign_receipt_is_refused_in_single_currency_mode_and_converted_otherwise()
    {
        var single = MultiCurrencyResolver.Resolve(100m, "USD", "USD", "ZAR", 18.5m, CurrencyMode.SingleCurrency);
        var multi = MultiCurrencyResolver.Resolve(100m, "USD", "USD", "ZAR", 18.5m);

        Assert.True(single.IsError);
        Assert.Equal(1850m, multi.Value.HomeAmount);
    }

    [Fact]
    public void Unmapped_currency_in_database_per_currency_is_refused()
    {
        var resolver = new CompanyDatabaseResolver(new BridgeConfig.PastelSection
        {
            CurrencyMode = CurrencyMode.DatabasePerCurrency,
            SqlServer = "localhost",
            Databases = { ["USD"] = new BridgeConfig.CurrencyDatabase { CompanyDatabase = "CoUSD" } },
        });

        Assert.Equal("CoUSD", resolver.Resolve("usd").CompanyDatabase);
        var ex = Assert.Throws<CurrencyNotMappedException>(() => resolver.Resolve("ZWG"));
        Assert.Equal(new[] { "USD" }, ex.MappedCurrencies);
    }
}
