using System;
using System.Collections.Generic;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// Mutable settings collected by the wizard. The wizard sets these fields in place as the
/// user steps through each section.
/// </summary>
public sealed class PastelSettings
{
    /// <summary>
    /// Written to Pastel:SqlServer as given, even when empty; ExistingSqlServer reads it back as
    /// the first-run default.
    /// </summary>
    public string  SqlServer            = string.Empty;
    public bool    IntegratedSecurity;
    public string  CommonDatabase       = string.Empty;
    public string  DefaultCompanyDatabase = string.Empty;
    public string  DefaultHomeCurrency  = string.Empty;

    /// <summary>True when the SDK licence keys were captured; otherwise the stored keys are kept.</summary>
    public bool    LicenceCaptured;
    public string  SqlUser              = string.Empty;
    /// <summary>
    /// Only the DPAPI-encrypted form reaches the file; an empty value is written as empty rather
    /// than encrypted.
    /// </summary>
    public string  SqlPassword          = string.Empty;   // plaintext only during the wizard
    public string  SdkLicenceKey1       = string.Empty;
    public string  SdkLicenceKey2       = string.Empty;

    /// <summary>True when an agent logon was captured; otherwise the stored one is kept.</summary>
    public bool    AgentCaptured;
    public string  EvolutionUser        = string.Empty;
    public string  EvolutionPassword    = string.Empty;

    /// <summary>
    /// Currency code to company database. More than one entry makes the default mode
    /// DatabasePerCurrency and, in that mode, writes one Databases entry per currency.
    /// </summary>
    public Dictionary<string, string> CurrencyMap       = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>"SingleCurrency" or "DatabasePerCurrency". Drives which Pastel section the wizard writes.</summary>
    public string  CurrencyMode         = string.Empty;

    // Domain mappings.
    public Dictionary<string, string> CurrencySymbolMap = new(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Written only when not blank; when set, or when funds are captured, the legacy ClearingGlAccountCode
    /// and ClearingGlAccounts keys are removed.
    /// </summary>
    public string  ReceiptTransactionCode = string.Empty;

    // Fund-keyed receipting.
    public int     FundCodeLength       = 3;
    /// <summary>False = refuse funds absent from the catalogue; true = fall back to the default route.</summary>
    public bool    AllowUnroutedFunds;
    /// <summary>True when the fund section was walked. The captured routing replaces the keys in full.</summary>
    public bool    FundsCaptured;
    /// <summary>Fund code → catalogue entry (description plus optional per-fund code).</summary>
    public Dictionary<string, FundSettings> Funds = new(StringComparer.OrdinalIgnoreCase);
}

/// <summary>
/// One receipt fund. Description is written only when not blank.
/// ReceiptTransactionCodes maps each Pastel provider to its code for this fund.
/// ReceiptTransactionCode is the simple single-provider form; per-provider wins when both
/// are present.
/// </summary>
public sealed class FundSettings
{
    /// <summary>
    /// Blank or whitespace descriptions are left out of the file.
    /// </summary>
    public string Description = string.Empty;
    public string ReceiptTransactionCode = string.Empty;
    /// <summary>
    /// When this has any entry, the single ReceiptTransactionCode is not written for the fund.
    /// </summary>
    public Dictionary<string, string> ReceiptTransactionCodes = new(StringComparer.OrdinalIgnoreCase);
}
