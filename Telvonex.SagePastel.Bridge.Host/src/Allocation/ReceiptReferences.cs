using Telvonex.SagePastel.Bridge.Contracts.Models;

namespace Telvonex.SagePastel.Bridge.Host.Allocation;

/// <summary>
/// Decides how a receipt is identified once it's in Evolution, and hands the cashbook row the value to use.
/// </summary>
public static class ReceiptReferences
{
    public const int MaxReferenceLength = 50;

    /// <summary>True when the request names who already fiscalised the payment.</summary>
    public static bool IsPreFiscalised(CreateTransactionRequest request) =>
        !string.IsNullOrWhiteSpace(request.FiscalisedBy);

    /// <summary>
    /// The single second reference a receipt carries: the fiscal reference when one came in, otherwise the
    /// RRN, otherwise the transaction id — trimmed and cut to <see cref="MaxReferenceLength"/>.
    /// </summary>
    public static string SecondReference(CreateTransactionRequest request)
    {
        // The order of precedence is fiscal reference, then RRN, then transaction id.
        // Whitespace-only values are skipped. TransactionId is used as it is, so a null value
        // would throw at Trim.
        var value = !string.IsNullOrWhiteSpace(request.FiscalReference)
            ? request.FiscalReference!
            : !string.IsNullOrWhiteSpace(request.RRN)
                ? request.RRN!
                : request.TransactionId;

        value = value.Trim();
        // Long values are cut, not rejected, so two long references sharing the first 50
        // characters become identical.
        return value.Length > MaxReferenceLength ? value.Substring(0, MaxReferenceLength) : value;
    }
}
