using System;
using System.IO;
using System.Security.Cryptography;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

public static class BridgeConfigFile
{
    /// <summary>The config file next to the exe.</summary>
    public static string DefaultPath => Path.Combine(AppContext.BaseDirectory, "bridge-config.json");

    /// <summary>
    /// Load the existing file as a mutable node tree. Throws with a clear message if the file
    /// is not a JSON object.
    /// </summary>
    public static JsonObject Load(string path) =>
        JsonNode.Parse(File.ReadAllText(path)) as JsonObject
        ?? throw new InvalidOperationException("bridge-config.json is not a JSON object.");

    /// <summary>The SqlServer currently in the file, or empty when absent (first-run default).</summary>
    public static string ExistingSqlServer(JsonObject root) =>
        root["Pastel"]?["SqlServer"]?.GetValue<string>() ?? string.Empty;

    /// <summary>
    /// Write the answers into the existing tree, preserving every key the wizard does not own.
    /// </summary>
    public static void Apply(JsonObject root, PastelSettings s, string path)
    {
        // Mutate first, then serialise the whole tree, so keys the wizard does not own survive the
        // rewrite.
        ApplyInMemory(root, s);
        File.WriteAllText(path, root.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
    }

    /// <summary>Mutate the tree only (no I/O) so it can be validated before disk.</summary>
    public static void ApplyInMemory(JsonObject root, PastelSettings s)
    {
        // Reuse the existing section so unowned Pastel keys are kept; a missing or non-object
        // section starts empty.
        var pastel = root["Pastel"] as JsonObject ?? new JsonObject();
        pastel["SqlServer"] = s.SqlServer;
        // A blank answer falls back to "Common".
        pastel["CommonDatabase"] = string.IsNullOrWhiteSpace(s.CommonDatabase) ? "Common" : s.CommonDatabase;
        pastel["CompanyDatabase"] = s.DefaultCompanyDatabase;
        // A blank mode is inferred: two or more mapped currencies give DatabasePerCurrency,
        // otherwise SingleCurrency.
        pastel["CurrencyMode"] = !string.IsNullOrWhiteSpace(s.CurrencyMode)
            ? s.CurrencyMode
            : (s.CurrencyMap.Count > 1 ? "DatabasePerCurrency" : "SingleCurrency");
        pastel["HomeCurrencyCode"] = s.DefaultHomeCurrency;
        // An empty map leaves any existing CurrencySymbolMap untouched rather than clearing it.
        if (s.CurrencySymbolMap.Count > 0)
        {
            var syms = new JsonObject();
            foreach (var kv in s.CurrencySymbolMap) syms[kv.Key] = kv.Value;
            pastel["CurrencySymbolMap"] = syms;
        }
        pastel["IntegratedSecurity"] = s.IntegratedSecurity;

        // Integrated security blanks the SQL logon so no stale credentials linger in the file.
        pastel["SqlUser"] = s.IntegratedSecurity ? string.Empty : s.SqlUser;
        pastel["SqlPassword"] = s.IntegratedSecurity ? string.Empty : Enc(s.SqlPassword);

        // Licence keys are only touched when captured; otherwise they keep whatever is there.
        if (s.LicenceCaptured)
        {
            pastel["SdkLicenceKey1"] = Enc(s.SdkLicenceKey1);
            pastel["SdkLicenceKey2"] = Enc(s.SdkLicenceKey2);
        }
        // Uncaptured agent logon keeps the stored user and encrypted password as they are.
        if (s.AgentCaptured)
        {
            pastel["EvolutionUser"] = s.EvolutionUser;
            pastel["EvolutionPassword"] = Enc(s.EvolutionPassword);
        }

        if (!string.IsNullOrWhiteSpace(s.ReceiptTransactionCode))
            pastel["ReceiptTransactionCode"] = s.ReceiptTransactionCode;
        if (!string.IsNullOrWhiteSpace(s.ReceiptTransactionCode) || s.FundsCaptured)
        {
            // File codes are legacy; remove so they cannot be read back alongside fund codes.
            pastel.Remove("ClearingGlAccountCode");
            pastel.Remove("ClearingGlAccounts");
        }

        if (s.FundsCaptured)
        {
            // Written in full (Funds replaced, not deep-merged).
            pastel["FundCodeLength"] = s.FundCodeLength;
            pastel["AllowUnroutedFunds"] = s.AllowUnroutedFunds;
            // An empty catalogue removes Funds outright, since the captured routing replaces it in
            // full.
            if (s.Funds.Count > 0)
            {
                var funds = new JsonObject();
                foreach (var kv in s.Funds)
                {
                    var entry = new JsonObject();
                    if (!string.IsNullOrWhiteSpace(kv.Value.Description))
                        entry["Description"] = kv.Value.Description;
                    // Only one code form is stored per fund; the per-provider map wins.
                    if (kv.Value.ReceiptTransactionCodes.Count > 0)
                    {
                        var codes = new JsonObject();
                        foreach (var c in kv.Value.ReceiptTransactionCodes) codes[c.Key] = c.Value;
                        entry["ReceiptTransactionCodes"] = codes;
                    }
                    else if (!string.IsNullOrWhiteSpace(kv.Value.ReceiptTransactionCode))
                    {
                        entry["ReceiptTransactionCode"] = kv.Value.ReceiptTransactionCode;
                    }
                    funds[kv.Key] = entry;
                }
                pastel["Funds"] = funds;
            }
            else
            {
                pastel.Remove("Funds");
            }
        }

        // One database entry per currency; the key doubles as that database's home currency code.
        if (string.Equals(pastel["CurrencyMode"]?.GetValue<string>(), "DatabasePerCurrency", StringComparison.OrdinalIgnoreCase)
            && s.CurrencyMap.Count > 1)
        {
            // Databases is rebuilt, not merged; with one currency or SingleCurrency mode, any
            // existing Databases key is left in place.
            var dbs = new JsonObject();
            foreach (var kv in s.CurrencyMap)
                dbs[kv.Key] = new JsonObject { ["CompanyDatabase"] = kv.Value, ["HomeCurrencyCode"] = kv.Key };
            pastel["Databases"] = dbs;
        }

        // Reattach in case the section was newly created above.
        root["Pastel"] = pastel;
    }

    /// <summary>
    /// Ensure a shared secret exists before the tree is saved or service-tested.
    /// Keeps the current secret when it is non-blank and not a placeholder; otherwise
    /// generates a fresh random one. Returns the plaintext only when newly generated (shown once);
    /// null when reusing. Caller saves.
    /// </summary>
    public static string? EnsureSharedSecret(JsonObject root)
    {
        var listen = root["Listen"] as JsonObject ?? new JsonObject();
        var existing = listen["SharedSecret"]?.GetValue<string>();
        // A non-blank, non-placeholder secret is kept and null is returned, so the caller shows
        // nothing.
        if (!string.IsNullOrWhiteSpace(existing) && !DpapiSecret.IsUnusablePlaceholder(existing))
            return null;

        // 32 random bytes encode to a 44-character Base64 secret.
        var bytes = new byte[32];
        using (var rng = RandomNumberGenerator.Create())
            rng.GetBytes(bytes);
        var secret = Convert.ToBase64String(bytes);
        // Only the encrypted form is stored; the returned plaintext is the one chance to show it.
        listen["SharedSecret"] = DpapiSecret.Encrypt(secret);
        root["Listen"] = listen;
        return secret;
    }

    private static string Enc(string plaintext) =>
        string.IsNullOrEmpty(plaintext) ? string.Empty : DpapiSecret.Encrypt(plaintext);
}
