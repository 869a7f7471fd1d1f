using System;
using System.Collections.Generic;
using System.Linq;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Decides how an incoming receipt is matched to open items, and plans the allocation.
///
/// The mode is a per-site deployment choice; <see cref="Decide"/> adjusts it for the account and the receipt.
/// A BalanceForward account resolved through <see cref="ForAccount"/> never uses open items regardless of mode.
/// </summary>
public static class ReceiptMatching
{
    private const string ValidationCode = "Sage.Validation";
    /// <summary>
    /// Half a cent of slack lets a target that equals the bill's outstanding amount rounded to 2
    /// places still pass.
    /// </summary>
    private const decimal SettlementTolerance = 0.005m;

    /// <summary>The matching mode that applies to a specific account.</summary>
    public static MatchingMode ForAccount(MatchingMode siteMode, bool isBalanceForward) =>
        isBalanceForward ? MatchingMode.Unmatched : siteMode;

    /// <summary>
    /// The mode that applies to a specific account and receipt.
    ///
    /// An Unmatched site stays unmatched. A balance-forward account is unmatched unless the site is configured
    /// for open items and the receipt is not pre-fiscalised. A pre-fiscalised receipt on a single-invoice site
    /// is matched to the bills the caller names, because the caller built its lines against its own bills.
    /// </summary>
    public static MatchingMode Decide(BridgeConfig.PastelSection pastel, bool? isBalanceForward, bool preFiscalised)
    {
        var configured = pastel.EffectiveMatchingMode;
        if (configured == MatchingMode.Unmatched) return MatchingMode.Unmatched;
        // The raw MatchingMode is read here, not the effective one. A balance-forward account
        // keeps open items only when the site is set to OpenItems explicitly. A null
        // isBalanceForward, meaning the type is unknown, does not force Unmatched.
        if (isBalanceForward == true && (pastel.MatchingMode != MatchingMode.OpenItems || preFiscalised)) return MatchingMode.Unmatched;
        // This check runs after the balance-forward check, so a balance-forward account never
        // reaches WorksheetTargeted here.
        if (preFiscalised && configured == MatchingMode.SingleInvoice) return MatchingMode.WorksheetTargeted;
        return configured;
    }

    /// <summary>
    /// Whether the account's open items are fetched for this mode.
    /// </summary>
    public static bool NeedsOpenItems(MatchingMode mode) =>
        mode is MatchingMode.WorksheetTargeted or MatchingMode.SingleInvoice;

    /// <summary>
    /// Whether Evolution's ledger type must be resolved before this receipt is matched. Decided from the
    /// site's configuration and whether the receipt is pre-fiscalised, not from the account.
    /// </summary>
    public static bool NeedsLedgerType(BridgeConfig.PastelSection pastel, bool preFiscalised) =>
        pastel.EffectiveMatchingMode != MatchingMode.Unmatched
        && (pastel.MatchingMode != MatchingMode.OpenItems || preFiscalised);

    /// <summary>
    /// Plans how a receipt is allocated.
    ///
    /// In <see cref="MatchingMode.SingleInvoice"/> the receipt is spread across the open bills by
    /// <see cref="AllocationPlanner"/>. In <see cref="MatchingMode.WorksheetTargeted"/> it is applied to the
    /// bills the caller names, verified against the current open items. Any other mode leaves the whole amount
    /// unallocated.
    /// </summary>
    public static ErrorOr<AllocationPlan> Plan(MatchingMode mode, decimal amount, string currency,
                                               IReadOnlyList<OpenItem> openItems,
                                               IReadOnlyList<ReceiptAllocationTarget> targets,
                                               bool tenderConverted = false)
    {
        // This throws rather than returning an error, so a zero or negative amount counts as a
        // caller bug, not a validation result.
        if (amount <= 0) throw new ArgumentOutOfRangeException(nameof(amount), "Receipt amount must be positive.");

        // A null openItems or null targets list is treated as empty. The converted-tender arm must
        // come before the plain WorksheetTargeted arm, or it would never be reached.
        return mode switch
        {
            MatchingMode.SingleInvoice => AllocationPlanner.Plan(amount, openItems ?? Array.Empty<OpenItem>(), currency),
            // The bill ids only exist in the tender currency. When the payment was converted, the bills it names
            // cannot be matched to the account's open items.
            MatchingMode.WorksheetTargeted when tenderConverted && (targets?.Count ?? 0) > 0 =>
                Error.Validation(ValidationCode,
                    "The payment was tendered in a different currency from the account and converted, so the bills it "
                    + "names (in the tender currency) cannot be matched. Post it unmatched or tender in the account's currency."),
            MatchingMode.WorksheetTargeted => PlanTargeted(amount, currency, openItems ?? Array.Empty<OpenItem>(), targets ?? Array.Empty<ReceiptAllocationTarget>()),
            _ => new AllocationPlan { Residual = amount, Currency = currency },
        };
    }

    /// <summary>Uses the service's own selections, verified against the current statement.</summary>
    private static ErrorOr<AllocationPlan> PlanTargeted(decimal amount, string currency, IReadOnlyList<OpenItem> openItems, IReadOnlyList<ReceiptAllocationTarget> targets)
    {
        // Only open items in the receipt's currency are considered, compared case-insensitively,
        // with a null currency treated as empty. When a TransactionId appears more than once, the
        // first item wins.
        var byId = openItems
            .Where(i => string.Equals(i.Currency ?? string.Empty, currency ?? string.Empty, StringComparison.OrdinalIgnoreCase))
            .GroupBy(i => i.TransactionId)
            .ToDictionary(g => g.Key, g => g.First());

        var allocations = new List<PlannedAllocation>();
        var remaining = amount;

        // Any failing target rejects the whole receipt, so no partial plan is returned.
        foreach (var target in targets)
        {
            if (!EvolutionTransactionId.TryParse(target.TransactionId, out var id))
                return Error.Validation(ValidationCode, $"Bill id '{target.TransactionId}' is not an Evolution transaction id.");

            if (target.Amount <= 0)
                return Error.Validation(ValidationCode, $"Amount applied to bill '{target.TransactionId}' must be positive.");

            // This compares the parsed AutoIdx with ids already planned, so two spellings of the
            // same bill still count as a duplicate.
            if (allocations.Any(a => a.TransactionId == id.AutoIdx))
                return Error.Validation(ValidationCode, $"Bill '{target.TransactionId}' is named twice in one receipt.");

            if (!byId.TryGetValue(id.AutoIdx, out var item))
                return Error.Validation(ValidationCode,
                    $"Bill '{target.TransactionId}' is not an open bill on this account in this currency, so the receipt cannot be "
                    + "matched to it. Refresh the account and retake the payment's allocation.");

            // Verify against the current statement, not the figure the selection was built from — the bill may
            // have been settled in the meantime.
            var outstanding = item.OutstandingInDocumentCurrency;
            if (target.Amount > Math.Round(outstanding, 2, MidpointRounding.AwayFromZero) + SettlementTolerance)
                return Error.Validation(ValidationCode,
                    $"Bill '{target.TransactionId}' owes {outstanding} but {target.Amount} was applied to it.");

            // This is checked against the amount left after earlier targets, so target order
            // decides which bill triggers the error.
            if (target.Amount > remaining)
                return Error.Validation(ValidationCode, $"The bills named apply more than the receipt's {amount}.");

            allocations.Add(new PlannedAllocation
            {
                TransactionId = item.TransactionId,
                Reference = item.Reference,
                Amount = Math.Min(target.Amount, outstanding),
                OutstandingBefore = outstanding,
                Currency = item.Currency,
                ExchangeRate = item.ExchangeRate,
            });
            // The amount is capped at the outstanding figure, so a target within tolerance never
            // allocates more than is owed. The residual comes from the capped amount.
            remaining -= Math.Min(target.Amount, outstanding);
        }

        return new AllocationPlan { Allocations = allocations, Residual = remaining, Currency = currency };
    }
}
