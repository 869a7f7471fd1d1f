namespace Telvonex.SagePastel.Bridge.ConfigTool.Wizard;

/// <summary>
/// Proposes a currency's suspense account from a fund the operator has already named, by
/// substituting that fund into the existing account for the currency in a pattern that names
/// another fund. The result is only a prefill for the operator to confirm.
/// </summary>
public static class FundAccountPattern
{
    /// <summary>
    /// The substituted account for <paramref name="currency"/>, or empty when there is nothing
    /// trustworthy to copy: no pattern, no named fund, the pattern did not actually reference the
    /// named fund, or the derived account is blank. Empty leaves the field empty for the
    /// operator. The derived account is only ever offered, never committed without review.
    /// </summary>
    public static string Propose(
        IReadOnlyDictionary<string, string> pattern,
        string patternFund,
        string fund,
        string currency)
    {
        // The same fund on both sides is refused because substituting it would only copy the
        // account unchanged.
        if (pattern == null
            || string.IsNullOrWhiteSpace(patternFund)
            || string.IsNullOrWhiteSpace(fund)
            || string.Equals(patternFund, fund, StringComparison.OrdinalIgnoreCase)
            || !pattern.TryGetValue(currency ?? string.Empty, out var existing)
            || string.IsNullOrWhiteSpace(existing))
        {
            return string.Empty;
        }

        // Find the pattern's fund in the account, ignoring case.
        var at = existing.IndexOf(patternFund, StringComparison.OrdinalIgnoreCase);
        return at < 0 ? string.Empty : existing.Substring(0, at) + fund + existing.Substring(at + patternFund.Length);
    }
}
