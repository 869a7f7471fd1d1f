using System;
using System.Globalization;
using System.Linq;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// The identity of an Evolution transaction: its <c>AutoIdx</c> plus, where the company is split
/// across databases per currency, the currency that says which database the number belongs to.
/// <para>
/// In <c>DatabasePerCurrency</c> the same <c>AutoIdx</c> can mean a different payment in R than in $,
/// so the bare number is only unique within one database. A single-database company gets only the
/// <c>AutoIdx</c>, which stays unique inside it.
/// </para>
/// <see cref="NumericId"/> is the bare number a back-end looks up by.
/// </summary>
public readonly record struct EvolutionTransactionId(long AutoIdx, string Currency)
{
    /// <summary>
    /// True when the identity must travel as <c>"{Currency}:{AutoIdx}"</c> to remain unique.
    /// In <c>SingleCompany</c> a bare <see cref="long"/> is already unambiguous.
    /// </summary>
    public bool IsPartitioned
        => !string.IsNullOrEmpty(Currency);

    /// <summary>The <c>AutoIdx</c> as Pastel's number, independent of <see cref="ToString"/> formatting.</summary>
    public string NumericId
        => AutoIdx.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// <c>"R:21467"</c> in <c>DatabasePerCurrency</c>, where the currency is what makes the
    /// number a transaction rather than a guess; the bare <c>"21467"</c> everywhere else.
    /// </summary>
    public override string ToString()
        => IsPartitioned ? $"{Currency}:{NumericId}" : NumericId;

    /// <summary>
    /// Builds the wire/storage form. <paramref name="partitioned"/> is the mode decision,
    /// made once by the caller (<see cref="Hosting.ICompanyDatabaseResolver.IsMultiDatabase"/>):
    /// a currency on its own is not enough, because a single-database company may legitimately
    /// hold more than one currency and still be unpartitioned.
    /// </summary>
    public static string Create(long autoIdx, string? currency, bool partitioned)
    {
        // Zero and negative values are refused, matching TryParse, which never accepts them.
        if (autoIdx <= 0)
            throw new ArgumentOutOfRangeException(nameof(autoIdx));

        // Unpartitioned ids are always the bare number, even when a currency is supplied.
        if (!partitioned)
            return autoIdx.ToString(CultureInfo.InvariantCulture);

        if (string.IsNullOrWhiteSpace(currency))
            throw new ArgumentException("currency required", nameof(currency));

        // Normalised to upper case so "r" and "R" produce the same key, e.g. "R:21467".
        var code = currency.Trim().ToUpperInvariant();
        // A colon or space inside the currency would make the result unparsable, so only letters
        // and digits are allowed.
        if (code.Any(c => !char.IsLetterOrDigit(c)))
            throw new ArgumentException("currency must be alphanumeric", nameof(currency));

        return string.Concat(code, ':', autoIdx.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Accepts both shapes, because which one arrives depends on who sent it: a back-end
    /// storing <c>"R:21467"</c> sends the whole thing, while one relaying a bare
    /// <c>AutoIdx</c> from a single-database site sends digits.
    /// </summary>
    public static bool TryParse(string? value, out EvolutionTransactionId identity)
    {
        identity = default;
        if (string.IsNullOrWhiteSpace(value)) return false;

        var text = value.Trim();
        var colon = text.IndexOf(':');

        string? currency = null;
        string digits = text;

        // Without a colon the whole text must be the number, and Currency stays null, so
        // IsPartitioned is false.
        if (colon >= 0)
        {
            // Exactly one marker, with a currency before it and the number after it.
            if (colon == 0
                || colon == text.Length - 1
                || text.IndexOf(':', colon + 1) >= 0)
                return false;

            // Upper-cased the same way as Create, so "r:5" parses back to the identity Create
            // gives for "R".
            currency = text.Substring(0, colon).Trim().ToUpperInvariant();
            if (currency.Length == 0 || currency.Any(c => !char.IsLetterOrDigit(c)))
                return false;

            digits = text.Substring(colon + 1);
        }

        // NumberStyles.None rejects signs, spaces, thousands separators and decimals, so "R: 5"
        // and "+5" both fail; a value past long.MaxValue also fails.
        if (!long.TryParse(digits, NumberStyles.None, CultureInfo.InvariantCulture, out var autoIdx)
            || autoIdx <= 0)
            return false;

        identity = new EvolutionTransactionId(autoIdx, currency);
        return true;
    }
}
