using System;
using System.Security.Cryptography;
using System.Text;

namespace Telvonex.SagePastel.Bridge.Host.Hosting;

/// <summary>
/// A secret-bearing config value may be wrapped as <c>&lt;dpapi:BASE64&gt;</c>, produced with
/// DPAPI (<see cref="DataProtectionScope.LocalMachine"/>) on THIS machine. Plaintext values pass through unchanged,
/// so existing configurations keep working; wrapping is an opt-in hardening step that encrypts the Listen secret and
/// the SQL / Evolution credentials at rest on the host.
/// </summary>
public static class DpapiSecret
{
    private const string Prefix = "<dpapi:";
    private const string Suffix = ">";

    /// <summary>True when the value is a well-formed <c>&lt;dpapi:...&gt;</c> wrapper.</summary>
    public static bool IsWrapped(string? value) =>
        value is not null
        && value.StartsWith(Prefix, StringComparison.Ordinal)
        && value.EndsWith(Suffix, StringComparison.Ordinal);

    /// <summary>
    /// True when the value is a wrapper this machine cannot decrypt, such as an unreplaced placeholder.
    /// </summary>
    /// <remarks>
    /// Separate from <see cref="Decrypt"/> because callers want opposite behaviour: authentication must fail closed on an unusable
    /// secret, while an editor for these fields must still open so the operator can type a real value.
    /// </remarks>
    public static bool IsUnusablePlaceholder(string? value)
    {
        // A plaintext value is never counted as a placeholder, even when it is empty.
        if (!IsWrapped(value))
        {
            return false;
        }

        try
        {
            // The decrypted plaintext is thrown away. The only question here is whether decryption
            // succeeds.
            _ = Decrypt(value);
            return false;
        }
        catch (DpapiSecretException)
        {
            return true;
        }
    }

    /// <summary>
    /// Returns plaintext for <paramref name="value"/>: decrypts a <c>&lt;dpapi:...&gt;</c> wrapper, or returns the
    /// value unchanged when it is not wrapped (plaintext pass-through). Throws
    /// <see cref="DpapiSecretException"/> if a wrapper cannot be decrypted on this machine — so a placeholder or a
    /// config copied from another host fails loudly rather than silently authenticating against an empty secret.
    /// </summary>
    public static string Decrypt(string? value)
    {
        // Null and "" both become "". Whitespace is not empty here, so it falls through and is
        // returned unchanged as plaintext.
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }

        if (!IsWrapped(value))
        {
            return value;
        }

        // The wrapper markers are stripped by length, not searched for, because IsWrapped has
        // already confirmed them. For example, "<dpapi:QUJD>" yields "QUJD".
        var base64 = value.Substring(Prefix.Length, value.Length - Prefix.Length - Suffix.Length);
        try
        {
            var protectedBytes = Convert.FromBase64String(base64);
            // LocalMachine scope ties the value to this host rather than to one user, so any
            // account on the machine can decrypt it and no other machine can. This is why a copied
            // config fails here.
            var plaintext = ProtectedData.Unprotect(protectedBytes, optionalEntropy: null, scope: DataProtectionScope.LocalMachine);
            return Encoding.UTF8.GetString(plaintext);
        }
        catch (Exception ex) when (ex is FormatException or CryptographicException)
        {
            throw new DpapiSecretException(
                "A <dpapi:...> secret could not be decrypted — it looks like an unreplaced placeholder or was encrypted on a different machine. " +
                "Set a real value (re-run the config wizard).",
                ex);
        }
    }

    /// <summary>
    /// Encrypts plaintext to a <c>&lt;dpapi:BASE64&gt;</c> wrapper on THIS machine, which <see cref="Decrypt"/> reverses.
    /// An empty value is returned as-is.
    /// </summary>
    public static string Encrypt(string plaintext)
    {
        // Null and "" are never wrapped, so an empty secret stays empty rather than becoming an
        // encrypted blank.
        if (string.IsNullOrEmpty(plaintext))
        {
            return string.Empty;
        }

        var protectedBytes = ProtectedData.Protect(Encoding.UTF8.GetBytes(plaintext), optionalEntropy: null, scope: DataProtectionScope.LocalMachine);
        return Prefix + Convert.ToBase64String(protectedBytes) + Suffix;
    }
}

public sealed class DpapiSecretException : Exception
{
    public DpapiSecretException(string message, Exception? innerException = null)
        : base(message, innerException)
    {
    }
}
