using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Telvonex.SagePastel.Bridge.ConfigTool.Wizard;
using Microsoft.Data.SqlClient;

namespace Telvonex.SagePastel.Bridge.ConfigTool;

/// <summary>
/// Reads Sage / Evolution database facts the wizard discovers and confirms automatically,
/// returned as plain strings and lists the Spectre prompt layer can render.
/// </summary>
public static class SageDiscovery
{
    /// <summary>
    /// The wizard's read of the books: the settlement split of bills (debit documents)
    /// and receipts (credit documents) over the trailing 12 months, plus the number of
    /// <see cref="Customers"/> on file, of which <see cref="BalanceForwardCustomers"/>
    /// are balance-forward accounts.
    /// </summary>
    public sealed record LedgerSnapshot(
        LedgerMatchStats Bills,
        LedgerMatchStats Receipts,
        int Customers,
        int BalanceForwardCustomers);

    /// <summary>
    /// Currency facts read from one company database. Fields stay null when they
    /// could not be read.
    /// </summary>
    public sealed class CompanyCurrencyProfile
    {
        /// <summary>The company's home currency symbol.</summary>
        public string? HomeSymbol;

        /// <summary>Customer ledger rows carrying a foreign currency.</summary>
        public long? ForeignRowCount;

        /// <summary>Latest customer ledger transaction date on record.</summary>
        public DateTime? LastTransactionDate;
    }

    /// <summary>
    /// Outcome of probing one SQL database for the common-database marker tables.
    /// </summary>
    public sealed class CommonDbProbe
    {
        public bool IsCommon;
        public string? MatchedMarker;
        /// <summary>True when dbo._etblSystem exists - the database holds Evolution data.</summary>
        public bool IsCompany;
    }

    /// <summary>
    /// One distinct customer-account prefix in the company, with its customer count,
    /// a sample account and whether a receivable control account carries the same
    /// prefix (<see cref="HasControlAccount"/>).
    /// </summary>
    public sealed record FundInfo(
        string Code,
        int CustomerCount,
        string SampleAccount,
        bool HasControlAccount);

    /// <summary>GL account type Sage stamps on balance-sheet receivable control
    /// accounts.</summary>
    private const int ReceivableControlAccountType = 25;

    /// <summary>
    /// Reads the settled / part-settled / unmatched split of bills and receipts over the
    /// trailing 12 months, plus the customer and balance-forward counts, in two queries
    /// over one connection.
    /// </summary>
    public static LedgerSnapshot ReadLedgerSnapshot(
        string server, string database, bool integrated, string? user, string? password)
    {
        // These zero defaults are what the caller sees when PostAR has no qualifying rows in the
        // last 12 months.
        var bills = new LedgerMatchStats(0, 0, 0, 0);
        var receipts = new LedgerMatchStats(0, 0, 0, 0);
        var customers = 0;
        var balanceForward = 0;
        // Receivables-wizard vocabulary: the kind you normally process by receipt is a
        // BILL here (an invoice or a debit note - what a receipt pays) and the kind you
        // normally process against a bill is a RECEIPT. Internally a bill is a
        // PostAR.Debit and a receipt a PostAR.Credit.
        const string sql = @"
SELECT  CASE WHEN p.Debit > 0 THEN 'B' ELSE 'R' END AS Kind,
        COUNT(*) AS Docs,
        SUM(CASE WHEN p.Outstanding <= 0.005 THEN 1 ELSE 0 END) AS Settled,
        SUM(CASE WHEN p.Outstanding > 0.005 AND p.Outstanding < (p.Debit + p.Credit) - 0.005 THEN 1 ELSE 0 END) AS Part,
        SUM(CASE WHEN p.Outstanding >= (p.Debit + p.Credit) - 0.005 AND p.Outstanding > 0.005 THEN 1 ELSE 0 END) AS Unmatched
FROM    PostAR p
WHERE   p.TxDate >= DATEADD(month, -12, GETDATE())
  AND   (p.Debit > 0 OR p.Credit > 0)
GROUP   BY CASE WHEN p.Debit > 0 THEN 'B' ELSE 'R' END;
SELECT  COUNT(*), SUM(CASE WHEN BFOpenType = 1 THEN 1 ELSE 0 END) FROM Client;";
        // Both SELECTs run as one batch on one command. The reader must finish the first result
        // set before NextResult moves to the customer counts.
        using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
        conn.Open();
        // The 300-second timeout allows for scanning a year of PostAR on large books, against the
        // 30-second default.
        using var cmd = new SqlCommand(sql, conn) { CommandTimeout = 300 };
        using var reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            var stats = new LedgerMatchStats(Int(reader, 1), Int(reader, 2), Int(reader, 3), Int(reader, 4));
            // Each result-set row carries one kind, 'B' or 'R', so the row overwrites that side's
            // zeros. A side with no documents in the window keeps its all-zero stats rather than
            // being absent.
            if (reader[0] as string == "B") bills = stats; else receipts = stats;
        }
        // The second batch statement always yields one row, even on an empty Client table. COUNT
        // gives 0 there and SUM gives NULL, which Int turns into 0.
        if (reader.NextResult() && reader.Read())
        {
            customers = Int(reader, 0);
            balanceForward = Int(reader, 1);
        }

        // Unlike the Try* readers, this method lets any SQL failure propagate to the caller.
        return new LedgerSnapshot(bills, receipts, customers, balanceForward);
    }

    /// <summary>
    /// Trailing-12-month use of each receipt code (credit codes, i.e.
    /// <c>DebitTrans = 0</c>). The second key on a code subtotals its uses by currency
    /// (<paramref name="homeCurrency"/> for the home rows, the row's own
    /// Currency.CurrencyCode for foreign ones).
    /// </summary>
    public static List<CodeUsage> ReadReceiptCodeUsage(
        string server, string database, bool integrated, string? user, string? password, string homeCurrency)
    {
        // Keys ignore case, so codes such as "rc" and "RC" fold into one CodeUsage.
        var byCode = new Dictionary<string, Dictionary<string, int>>(StringComparer.OrdinalIgnoreCase);
        const string sql = @"
SELECT  tc.Code,
        CASE WHEN p.iCurrencyID = 0 THEN NULL ELSE cur.CurrencyCode END AS Currency,
        COUNT(*) AS Uses
FROM    PostAR p
JOIN    TrCodes tc ON tc.idTrCodes = p.TrCodeID
LEFT    JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID
WHERE   tc.iModule = 5
  AND   tc.DebitTrans = 0
  AND   p.TxDate >= DATEADD(month, -12, GETDATE())
GROUP   BY tc.Code, CASE WHEN p.iCurrencyID = 0 THEN NULL ELSE cur.CurrencyCode END;";
        using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
        conn.Open();
        using var cmd = new SqlCommand(sql, conn) { CommandTimeout = 300 };
        using var reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            // A NULL code becomes an empty key rather than being dropped. Trimming strips padding,
            // so codes that differ only by trailing blanks merge under the case-insensitive outer
            // dictionary.
            var code = (reader[0] as string ?? string.Empty).Trim();
            var currency = (reader[1] as string)?.Trim();
            // Home rows, and foreign rows whose Currency link finds no match, both come back with
            // a NULL currency. Both are filed under homeCurrency.
            if (string.IsNullOrEmpty(currency)) currency = homeCurrency;
            if (!byCode.TryGetValue(code, out var perCurrency))
                byCode[code] = perCurrency = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            // The sum is stored under the upper-cased key but looked up under the raw currency.
            // This works only because the dictionary ignores case, so "usd" and "USD" land in one
            // bucket.
            perCurrency[currency.ToUpperInvariant()] =
                (perCurrency.TryGetValue(currency, out var prior) ? prior : 0) + Int(reader, 2);
        }
        return byCode
            .Select(kv => new CodeUsage(kv.Key, kv.Value))
            .ToList();
    }

    /// <summary>
    /// NULL reads as 0, which covers SUM over no rows. Convert.ToInt32 throws OverflowException for
    /// counts above int.MaxValue.
    /// </summary>
    private static int Int(SqlDataReader reader, int ordinal)
        => reader.IsDBNull(ordinal) ? 0 : Convert.ToInt32(reader.GetValue(ordinal));

    /// <summary>Builds the SQL Server connection string for one database.</summary>
    public static string BuildConnectionString(string server, string database, bool integrated, string? user, string? password)
    {
        var builder = new SqlConnectionStringBuilder
        {
            DataSource = server,
            InitialCatalog = database,
            TrustServerCertificate = true,
            ConnectTimeout = 30,
            IntegratedSecurity = integrated
        };
        if (!integrated)
        {
            builder.UserID = user ?? string.Empty;
            builder.Password = password ?? string.Empty;
        }
        return builder.ConnectionString;
    }

    /// <summary>Tests the connection by opening master.</summary>
    public static void TestConnection(string server, bool integrated, string? user, string? password)
    {
        using var conn = new SqlConnection(BuildConnectionString(server, "master", integrated, user, password));
        conn.Open();
    }

    /// <summary>
    /// Lists the online user databases on the server, flagging Evolution company
    /// databases and their highest version; unreadable databases are marked inaccessible.
    /// </summary>
    public static List<DiscoveredDb> Discover(string server, bool integrated, string? user, string? password)
    {
        var result = new List<DiscoveredDb>();
        using var conn = new SqlConnection(BuildConnectionString(server, "master", integrated, user, password));
        conn.Open();
        // Names are buffered first because one connection cannot run the probes while this reader
        // is still open.
        var names = new List<string>();
        // database_id > 4 skips the four system databases. state = 0 keeps only ONLINE databases,
        // so offline or restoring ones never appear at all.
        using (var listCmd = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > 4 AND state = 0 ORDER BY name", conn))
        using (var reader = listCmd.ExecuteReader())
        {
            while (reader.Read())
                names.Add(reader.GetString(0));
        }
        foreach (var name in names)
        {
            var db = new DiscoveredDb { Name = name };
            try
            {
                // The connection stays on the last probed database. A failure here or in either
                // probe marks only this database inaccessible, and the loop goes on to the next
                // name.
                conn.ChangeDatabase(name);
                using (var probeCmd = new SqlCommand("SELECT CASE WHEN OBJECT_ID('dbo._etblSystem','U') IS NOT NULL THEN 1 ELSE 0 END", conn))
                {
                    db.IsEvolutionCompany = Convert.ToInt32(probeCmd.ExecuteScalar()) == 1;
                }
                if (db.IsEvolutionCompany)
                {
                    using var versionCmd = new SqlCommand("SELECT TOP 1 cValue FROM dbo._etblSystem WHERE cIdentity = 'HighestVer'", conn);
                    // A missing row (null) or a non-numeric cValue leaves HighestVer at its
                    // default instead of throwing.
                    if (int.TryParse(versionCmd.ExecuteScalar() as string, out var version))
                        db.HighestVer = version;
                }
            }
            catch (Exception ex)
            {
                db.Accessible = false;
                // Only the first line of a multi-line SQL error is kept, so the note fits one
                // prompt line.
                db.Note = ex.Message.Split('\n')[0];
            }
            result.Add(db);
        }
        return result;
    }

    /// <summary>Distinct currency codes defined in the company; empty when unreadable.</summary>
    public static List<string> TryGetCurrencyCodes(string server, string database, bool integrated, string? user, string? password)
    {
        var codes = new List<string>();
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            // DISTINCT runs before trimming, so codes that differ only by padding can still appear
            // twice in the list.
            using var cmd = new SqlCommand("SELECT DISTINCT CurrencyCode FROM dbo.Currency WHERE CurrencyCode IS NOT NULL", conn);
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                // GetString throws on NULL, so this relies on the WHERE clause. The ?. only guards
                // trimming.
                var code = reader.GetString(0)?.Trim();
                if (!string.IsNullOrEmpty(code)) codes.Add(code!);
            }
        }
        catch
        {
            // An unreadable database yields no codes.
        }
        return codes;
    }

    /// <summary>Reads the home currency symbol, the foreign-currency row count and the
    /// latest transaction date; unreadable parts stay null.</summary>
    public static CompanyCurrencyProfile GetCurrencyProfile(string server, string database, bool integrated, string? user, string? password)
    {
        var profile = new CompanyCurrencyProfile();
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            using (var homeCmd = new SqlCommand("SELECT TOP 1 cHomeCurrency FROM Entities;", conn))
            {
                // If the Entities query fails, the PostAR stats are never read, because both sit
                // inside one try.
                profile.HomeSymbol = (homeCmd.ExecuteScalar() as string)?.Trim();
            }
            // COUNT_BIG never returns NULL, so ForeignRowCount stays null only if this query
            // fails. MAX(TxDate) is NULL on an empty PostAR.
            using (var statsCmd = new SqlCommand("SELECT COUNT_BIG(CASE WHEN iCurrencyID <> 0 THEN 1 END), MAX(TxDate) FROM PostAR;", conn))
            using (var reader = statsCmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    profile.ForeignRowCount = reader.IsDBNull(0) ? null : Convert.ToInt64(reader.GetValue(0));
                    profile.LastTransactionDate = reader.IsDBNull(1) ? null : Convert.ToDateTime(reader.GetValue(1));
                }
            }
        }
        catch
        {
            // An unreadable database yields whatever was read so far.
        }
        return profile;
    }

    /// <summary>Guesses a currency from a database name; empty when nothing matches.</summary>
    public static string GuessCurrency(string dbName)
    {
        // The tests run in order, so a name holding both "USD" and "ZAR" resolves to USD.
        var upper = dbName.ToUpperInvariant();
        if (upper.Contains("USD") || upper.Contains("DOLLAR")) return "USD";
        // The bare "ZW" test catches any name containing those two letters, so it subsumes the
        // longer checks on this line.
        if (upper.Contains("ZIG") || upper.Contains("ZWG") || upper.Contains("ZWL") || upper.Contains("RTGS") || upper.Contains("ZW")) return "ZWG";
        if (upper.Contains("ZAR") || upper.Contains("RAND")) return "ZAR";
        return string.Empty;
    }

    /// <summary>Probes one database for the common-database markers and the Evolution
    /// company table.</summary>
    public static CommonDbProbe ProbeCommonDatabase(string server, string database, bool integrated, string? user, string? password)
    {
        var probe = new CommonDbProbe();
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            // IsCompany is set before the marker loop, so it survives even when a later marker
            // probe throws.
            probe.IsCompany = ObjectExists(conn, "dbo._etblSystem");
            // Markers are tried in array order, and the first one present wins MatchedMarker.
            foreach (var marker in CommonDbMarkers)
            {
                if (ObjectExists(conn, marker))
                {
                    probe.IsCommon = true;
                    probe.MatchedMarker = marker;
                    break;
                }
            }
        }
        catch
        {
            // An unreadable database probes as neither.
        }
        return probe;
    }

    /// <summary>
    /// Lists agents from the first agent table that exists and has a name column;
    /// <paramref name="sourceTable"/> names that table, or null when none was read.
    /// </summary>
    public static List<EvolutionAgent> ListAgents(string server, string database, bool integrated, string? user, string? password, out string? sourceTable)
    {
        sourceTable = null;
        var agents = new List<EvolutionAgent>();
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            foreach (var table in AgentTables)
            {
                if (!ObjectExists(conn, table)) continue;
                // The table name comes only from the fixed AgentTables list, never from input,
                // which is why it is concatenated rather than parameterised.
                using var cmd = new SqlCommand("SELECT * FROM " + table + ";", conn);
                using var reader = cmd.ExecuteReader();
                var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                for (var i = 0; i < reader.FieldCount; i++)
                    columns.Add(reader.GetName(i));
                var idColumn = FirstPresent(columns, "AgentID", "idAgents", "AgentLink", "ID");
                var nameColumn = FirstPresent(columns, "cAgentName", "AgentName", "Name", "cName", "Description");
                // A table with no recognised name column is skipped, and the next candidate is
                // tried. sourceTable stays null unless a table is actually read.
                if (nameColumn == null) continue;
                var activeColumn = FirstPresent(columns, "bAgentActive", "bActive", "Active", "bInUse");
                while (reader.Read())
                {
                    var name = reader[nameColumn] as string;
                    if (!string.IsNullOrWhiteSpace(name))
                    {
                        // With no id column every agent gets id 0, so ids are not unique in that
                        // case.
                        var id = idColumn != null && reader[idColumn] != DBNull.Value ? Convert.ToInt32(reader[idColumn]) : 0;
                        // A missing or NULL active flag counts as active.
                        var active = activeColumn == null || reader[activeColumn] == DBNull.Value || Convert.ToBoolean(reader[activeColumn]);
                        agents.Add(new EvolutionAgent(id, name!.Trim(), active));
                    }
                }
                // sourceTable is set only after every row is read. If reading fails midway, the
                // rows already read are returned with sourceTable still null.
                sourceTable = table;
                break;
            }
        }
        catch
        {
            // An unreadable database yields the agents read so far.
        }
        return agents;
    }

    /// <summary>Lists the customer-module transaction codes with the GL accounts of
    /// both legs.</summary>
    public static List<ReceiptCodeInfo> ListReceiptCodes(string server, string database, bool integrated, string? user, string? password)
    {
        var codes = new List<ReceiptCodeInfo>();
        const string sql = @"
SELECT  tc.idTrCodes,
        tc.Code,
        tc.Description,
        tc.DebitTrans,
        tc.GLPrompt,
        a1.Master_Sub_Account AS Leg1Account,
        a1.Description        AS Leg1Description,
        a2.Master_Sub_Account AS Leg2Account,
        a2.Description        AS Leg2Description
FROM    TrCodes tc
LEFT    JOIN Accounts a1 ON a1.AccountLink = tc.Account1Link
LEFT    JOIN Accounts a2 ON a2.AccountLink = tc.Account2Link
WHERE   tc.iModule = 5
ORDER   BY tc.Code;";
        using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
        conn.Open();
        using var cmd = new SqlCommand(sql, conn);
        using var reader = cmd.ExecuteReader();
        while (reader.Read())
        {
            codes.Add(new ReceiptCodeInfo(
                Convert.ToInt32(reader["idTrCodes"]),
                (reader["Code"] as string ?? string.Empty).Trim(),
                (reader["Description"] as string ?? string.Empty).Trim(),
                reader["DebitTrans"] != DBNull.Value && Convert.ToBoolean(reader["DebitTrans"]),
                reader["GLPrompt"] != DBNull.Value && Convert.ToBoolean(reader["GLPrompt"]),
                NullableString(reader["Leg1Account"]),
                NullableString(reader["Leg1Description"]),
                NullableString(reader["Leg2Account"]),
                NullableString(reader["Leg2Description"])));
        }
        return codes;
    }

    /// <summary>
    /// Lists GL accounts of type 1 (bank), including foreign-currency banks, so the
    /// user can pick the bank account from Sage.
    /// </summary>
    public static List<GlAccountInfo> ListBankAccounts(string server, string database, bool integrated, string? user, string? password)
    {
        var accounts = new List<GlAccountInfo>();
        const string sql = @"
SELECT  AccountLink, Master_Sub_Account, Description, iAccountType, bForeignBankAcc
FROM    Accounts
WHERE   iAccountType = 1
ORDER   BY Master_Sub_Account;";
        using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
        conn.Open();
        using var cmd = new SqlCommand(sql, conn);
        using var reader = cmd.ExecuteReader();
        while (reader.Read())
            accounts.Add(ReadAccount(reader));
        return accounts;
    }

    /// <summary>Finds one GL account by its code; null when the code is blank or unknown.</summary>
    public static GlAccountInfo? FindGlAccount(string server, string database, bool integrated, string? user, string? password, string? code)
    {
        if (string.IsNullOrWhiteSpace(code)) return null;
        const string sql = @"
SELECT  AccountLink, Master_Sub_Account, Description, iAccountType, bForeignBankAcc
FROM    Accounts
WHERE   Master_Sub_Account = @code;";
        using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
        conn.Open();
        using var cmd = new SqlCommand(sql, conn);
        // The parameter is trimmed, but stored codes are compared exactly, so a padded stored
        // value may not match. The first row wins if codes repeat.
        cmd.Parameters.AddWithValue("@code", code!.Trim());
        using var reader = cmd.ExecuteReader();
        // Any SQL failure propagates to the caller; only a blank code or no row gives null.
        return reader.Read() ? ReadAccount(reader) : null;
    }

    /// <summary>Counts customer accounts per currency code (empty key for home currency).</summary>
    public static Dictionary<string, int> CountCustomerAccountsByCurrency(string server, string database, bool integrated, string? user, string? password)
    {
        var counts = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        const string sql = @"
SELECT  ISNULL(cur.CurrencyCode, '') AS CurrencyCode, COUNT(*) AS Accounts
FROM    Client c
LEFT    JOIN Currency cur ON cur.CurrencyLink = c.iCurrencyID
GROUP   BY ISNULL(cur.CurrencyCode, '');";
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            using var cmd = new SqlCommand(sql, conn);
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                var currency = (reader.GetValue(0) as string ?? string.Empty).Trim();
                // Assignment rather than addition means a later row for a key that collides after
                // trimming and case-folding replaces the earlier count.
                counts[currency] = Convert.ToInt32(reader.GetValue(1));
            }
        }
        catch
        {
            // An unreadable database yields the counts read so far.
        }
        return counts;
    }

    /// <summary>
    /// Reads <paramref name="prefixLength"/>-character customer-account prefixes in one
    /// query, each flagged when a receivable control account shares the prefix;
    /// prefixes with a control account first, then the most populated.
    /// </summary>
    public static List<FundInfo> ListFunds(string server, string database, bool integrated, string? user, string? password, int prefixLength = 3)
    {
        // string.Format inlines prefixLength and the account-type constant, which are integers, so
        // no user text enters the SQL. A prefixLength of 0 or less makes every LEFT empty, and
        // every row is then dropped at the empty-fund check below.
        var sql = string.Format(@"
WITH GlFunds AS (
    SELECT  DISTINCT LEFT(a.Master_Sub_Account, {0}) AS Fund
    FROM    Accounts a
    WHERE   a.iAccountType = {1}
      AND   a.Master_Sub_Account IS NOT NULL
      AND   LEN(a.Master_Sub_Account) >= {2}
),
CustomerFunds AS (
    SELECT  LEFT(c.Account, {3}) AS Fund,
            COUNT(*)       AS Customers,
            MIN(c.Account) AS SampleAccount
    FROM    Client c
    WHERE   c.Account IS NOT NULL
      AND   LEN(c.Account) >= {4}
    GROUP   BY LEFT(c.Account, {5})
)
SELECT  cf.Fund,
        cf.Customers,
        cf.SampleAccount,
        CASE WHEN gf.Fund IS NULL THEN 0 ELSE 1 END AS HasControlAccount
FROM    CustomerFunds cf
LEFT    JOIN GlFunds gf ON gf.Fund = cf.Fund
ORDER   BY HasControlAccount DESC, cf.Customers DESC, cf.Fund;",
            prefixLength, ReceivableControlAccountType, prefixLength, prefixLength, prefixLength, prefixLength);
        var funds = new List<FundInfo>();
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            using var cmd = new SqlCommand(sql, conn);
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                var fund = (reader.GetValue(0) as string ?? string.Empty).Trim();
                // Prefixes that are all blanks trim to empty and are skipped.
                if (fund.Length == 0) continue;
                funds.Add(new FundInfo(
                    fund,
                    Convert.ToInt32(reader.GetValue(1)),
                    (reader.GetValue(2) as string ?? string.Empty).Trim(),
                    Convert.ToInt32(reader.GetValue(3)) == 1));
            }
        }
        catch
        {
            // An unreadable database yields the funds read so far.
        }
        return funds;
    }

    /// <summary>Lists the GL accounts whose code starts with <paramref name="fund"/>.</summary>
    public static List<GlAccountInfo> ListFundAccounts(string server, string database, bool integrated, string? user, string? password, string? fund)
    {
        // A blank fund returns an empty list rather than matching every account through LIKE '%'.
        if (string.IsNullOrWhiteSpace(fund)) return new List<GlAccountInfo>();
        var accounts = new List<GlAccountInfo>();
        const string sql = @"
SELECT  AccountLink, Master_Sub_Account, Description, iAccountType, bForeignBankAcc
FROM    Accounts
WHERE   Master_Sub_Account LIKE @prefix + '%'
ORDER   BY Master_Sub_Account;";
        try
        {
            using var conn = new SqlConnection(BuildConnectionString(server, database, integrated, user, password));
            conn.Open();
            using var cmd = new SqlCommand(sql, conn);
            cmd.Parameters.AddWithValue("@prefix", fund!.Trim());
            using var reader = cmd.ExecuteReader();
            while (reader.Read())
                accounts.Add(ReadAccount(reader));
        }
        catch
        {
            // An unreadable database yields the accounts read so far.
        }
        return accounts;
    }

    private static GlAccountInfo ReadAccount(SqlDataReader reader)
        => new GlAccountInfo(
            Convert.ToInt32(reader["AccountLink"]),
            (reader["Master_Sub_Account"] as string ?? string.Empty).Trim(),
            (reader["Description"] as string ?? string.Empty).Trim(),
            reader["iAccountType"] == DBNull.Value ? 0 : Convert.ToInt32(reader["iAccountType"]),
            reader["bForeignBankAcc"] != DBNull.Value && Convert.ToBoolean(reader["bForeignBankAcc"]));

    private static bool ObjectExists(SqlConnection conn, string qualifiedName)
    {
        // The 'U' argument limits the check to user tables, so a view with a marker name is not
        // counted as present.
        using var cmd = new SqlCommand("SELECT CASE WHEN OBJECT_ID(@name, 'U') IS NOT NULL THEN 1 ELSE 0 END", conn);
        cmd.Parameters.AddWithValue("@name", qualifiedName);
        return Convert.ToInt32(cmd.ExecuteScalar()) == 1;
    }

    /// <summary>
    /// Tables whose presence marks a database as the Evolution common database; the
    /// first one found is reported.
    /// </summary>
    private static readonly string[] CommonDbMarkers = new[]
    {
        "dbo._etblCompany",
        "dbo._etblCompanies",
        "dbo._etblCommonSystem",
    };

    /// <summary>
    /// Suggested ISO currency codes for the currency symbols found in Sage.
    /// </summary>
    public static readonly IReadOnlyDictionary<string, string> KnownSymbolIsoSuggestions =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["ZiG"] = "ZWG",
            ["ZWG"] = "ZWG",
            ["ZWL"] = "ZWL",
            ["USD"] = "USD",
            ["ZAR"] = "ZAR",
            ["R"]   = "ZAR",
        };

    /// <summary>Candidate Evolution agent tables, tried in this order.</summary>
    private static readonly string[] AgentTables =
    {
        "dbo._rtblAgents",
        "dbo._etblAgents",
        "dbo.Agents",
        "dbo._etblAgent",
    };

    private static string? FirstPresent(HashSet<string> columns, params string[] candidates)
    {
        foreach (var candidate in candidates)
            if (columns.Contains(candidate)) return candidate;
        return null;
    }

    /// <summary>Sage NULL -> null, padded text stripped (Sage CHAR/VARCHAR text is
    /// blank-padded).</summary>
    private static string? NullableString(object value)
    {
        if (value == DBNull.Value) return null;
        // A non-string value turns into null here rather than being converted.
        var text = (value as string)?.Trim();
        return string.IsNullOrEmpty(text) ? null : text;
    }
}
