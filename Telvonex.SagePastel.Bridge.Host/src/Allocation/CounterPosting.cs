using System;
using System.Linq;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ReceiptRoute = Telvonex.SagePastel.Bridge.Host.Hosting.BridgeConfig.ReceiptRoute;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// What a posting's kind says about its accounting direction.
///
/// A receipt is routed as a receipt. A debit and a refund each need a
/// counter-posting code, so the counter-posting is chosen by kind, not by
/// the sign of <c>amount</c>.
/// </summary>
public static class CounterPosting
{
    /// <summary>
    /// A blank kind is a receipt: the kind defaults so existing callers keep
    /// working unchanged.
    /// </summary>
    public static bool IsKnownKind(string kind) =>
        string.IsNullOrWhiteSpace(kind)
        || string.Equals(kind, "Receipt", StringComparison.OrdinalIgnoreCase)
        || string.Equals(kind, "Debit", StringComparison.OrdinalIgnoreCase)
        || string.Equals(kind, "Refund", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// Must agree with IsKnownKind: a blank kind is treated as a receipt in both places.
    /// </summary>
    public static bool IsReceipt(CreateTransactionRequest request) =>
        string.IsNullOrWhiteSpace(request.Kind)
        || string.Equals(request.Kind, "Receipt", StringComparison.OrdinalIgnoreCase);

    /// <summary>
    /// The counter-posting transaction a non-receipt needs, resolved locally.
    ///
    /// A debit needs the billing code it is raised under; a refund needs no
    /// code named - it takes the refund code off the route(s) the receipt
    /// resolves to. If those routes disagree, the posting is refused.
    /// </summary>
    public static ReceiptRoute Resolve(
        BridgeConfig.PastelSection pastel,
        CreateTransactionRequest request,
        System.Collections.Generic.IReadOnlyCollection<string> billingCodes)
    {
        // The kind is checked first so a misspelt kind is never quietly routed as a receipt.
        if (!IsKnownKind(request.Kind))
        {
            return ReceiptRoute.Refused(
                string.Empty,
                $"Unknown posting kind '{request.Kind}'. Use Receipt, Debit or Refund.");
        }

        if (IsReceipt(request))
        {
            return pastel.ResolveRoute(
                request.AccountNumber, request.Currency,
                request.Provider, request.Location);
        }

        // The fund is only used to label refusals and the routed result; a missing fund becomes
        // empty.
        var fund = pastel.ExtractFund(request.AccountNumber) ?? string.Empty;

        string code;
        string codeSource;
        if (string.Equals(request.Kind, "Debit", StringComparison.OrdinalIgnoreCase))
        {
            // Surrounding blanks are trimmed, so a code of only spaces counts as missing.
            code = (request.DebitTransactionCode ?? string.Empty).Trim();
            if (code.Length == 0)
            {
                return ReceiptRoute.Refused(
                    fund,
                    "A debit needs the billing code it is raised under (DebitTransactionCode).");
            }
            codeSource = $"billing code '{code}'";
        }
        else
        {
            // Refund: the counter-posting reverses the receipt, so it is
            // not free to name a different code than the receipt's route.
            var receiptRoute = pastel.ResolveRoute(
                request.AccountNumber, request.Currency,
                request.Provider, request.Location);
            // A refund is refused whenever the receipt it reverses could not be routed, with that
            // same reason.
            if (receiptRoute.IsRefused) return receiptRoute;

            // Blank refund codes stay in the list, so one route with a code and one without also
            // count as disagreeing.
            var codes = pastel
                .WinningRoutes(request.AccountNumber, request.Currency,
                               request.Provider, request.Location)
                .Select(r => (r.RefundTransactionCode ?? string.Empty).Trim())
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            // With several winning routes, a refund only goes ahead when all of them give the same
            // code, compared case-insensitively.
            if (codes.Count > 1)
            {
                return ReceiptRoute.Refused(
                    fund,
                    $"The routes for this receipt ({receiptRoute.Source}) name different refund codes " +
                    $"({string.Join(", ", codes.Select(c => c.Length == 0 ? "none" : $"'{c}'"))}). " +
                    "Make them agree.");
            }

            // After the check above there is at most one distinct code; no winning routes at all
            // leaves the code empty and leads to the refusal below.
            code = codes.SingleOrDefault() ?? string.Empty;
            if (code.Length == 0)
            {
                return ReceiptRoute.Refused(
                    fund,
                    $"The route for this receipt ({receiptRoute.Source}) names no RefundTransactionCode, " +
                    "so it cannot be reversed. Add the fund's refund code to the route.");
            }
            codeSource = $"refund code of {receiptRoute.Source}";
        }

        // Validated against the billing codes passed in.
        if (!billingCodes.Contains(code, StringComparer.OrdinalIgnoreCase))
        {
            // Both debit and refund codes must be in the supplied billing codes, compared
            // case-insensitively; an empty collection refuses every non-receipt.
            return ReceiptRoute.Refused(
                fund,
                $"'{code}' ({codeSource}) is not an Accounts Receivable code that debits the customer.");
        }

        // The third argument is left empty for debits and refunds, and the reason text says where
        // the code came from.
        return ReceiptRoute.Routed(fund, code, string.Empty, codeSource);
    }
}
