/*
 * Reads customer-ledger data from a Sage Evolution company database over ADO.NET and returns every
 * outcome as an ErrorOr value. Each public method first asks the resolver for the company database
 * that serves the optional currency, then opens its own read-only SqlConnection. It builds SQL in
 * which only column names and fixed clauses are spliced in, while caller-supplied values travel as
 * parameters, and maps rows through the SafeString and SafeDecimal helpers. A currency that
 * differs from the database's home code switches reads to the fForeignDebit and fForeignCredit
 * columns and narrows rows to that currency. CurrencyNotMappedException becomes Sage.Validation,
 * and any other exception is logged and returned as Sage.SdkError.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Allocation;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using ErrorOr;
using Microsoft.Data.SqlClient;
using Microsoft.Extensions.Logging;

namespace Telvonex.SagePastel.Bridge.Host.Sql;

/// <summary>
/// ADO.NET <see cref="IEvolutionSqlReader"/>. Every query runs over the
/// read-only connection of the company database the resolver picks for the
/// requested currency. A currency that cannot be mapped becomes a
/// <c>Sage.Validation</c> error; any other failure is logged and returned as
/// <c>Sage.SdkError</c>.
/// </summary>
public sealed class EvolutionSqlReader : IEvolutionSqlReader
{
    /// <summary>
    /// Sage <c>_etblModule</c> id for Debtors. Used ONLY by
    /// <see cref="GetBillingCodesAsync"/>, which deliberately lists the
    /// debtors module's own transaction codes. No statement / balance / debtor
    /// query uses this constant to scope what it returns.
    /// </summary>
    private const int ArModule = 5;

    /// <summary>
    /// Picks the company database (read-only connection string, home currency code, database name)
    /// for an optional currency, and supplies the CommandTimeoutSeconds that NewCommand puts on
    /// every command.
    /// </summary>
    private readonly ICompanyDatabaseResolver _resolver;
    private readonly ILogger<EvolutionSqlReader> _logger;
    /// <summary>
    /// The configured allow-list of receipt transaction codes. Empty = no
    /// allow-list = every credit row qualifies. Case-insensitive
    /// (OrdinalIgnoreCase).
    /// </summary>
    private readonly HashSet<string> _receiptCodes;
    /// <summary>
    /// Tax settings handed to VatReconstructor.Reconstruct when invoice lines are rebuilt. When no
    /// Pastel section is supplied, a default-constructed TaxSection is used.
    /// </summary>
    private readonly BridgeConfig.TaxSection _tax;

    /// <summary>
    /// The Pastel section is optional. Without it the receipt allow-list is empty, so every credit
    /// row is listed, and the tax settings are defaults. The resolver and logger are required.
    /// </summary>
    public EvolutionSqlReader(
        ICompanyDatabaseResolver resolver,
        ILogger<EvolutionSqlReader> logger,
        BridgeConfig.PastelSection? pastel = null)
    {
        _resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        // A null section or a null code list both end up as an empty set in the next line.
        var codes = pastel?.ReceiptClassificationTransactionCodes;
        // Copying into a case-insensitive set collapses duplicates such as "RC" and "rc" into one
        // entry. Later configuration changes do not reach this set.
        _receiptCodes = new HashSet<string>(codes ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
        _tax = pastel?.Tax ?? new BridgeConfig.TaxSection();
    }

    /// <summary>
    /// Builds one customer's statement for a calendar month: the outstanding
    /// balance up to the end of the period and the month's PostAR rows.
    /// Credit rows are listed only when their transaction code is on the
    /// configured receipt allow-list.
    /// </summary>
    public async Task<ErrorOr<StatementResponse>> GenerateStatementAsync(
        string accountNumber, int periodYear, int periodMonth, string? currency, CancellationToken ct)
    {
        try
        {
            // Resolve runs before any SQL. For an unmapped currency it throws
            // CurrencyNotMappedException, which the first catch turns into a Sage.Validation error
            // without touching the database.
            var db = _resolver.Resolve(currency);

            // A foreign statement reads the foreign columns and only the rows
            // whose own Currency matches the requested code.
            var requested = string.IsNullOrWhiteSpace(currency) ? null : currency.Trim();
            // A blank or whitespace currency counts as no request and reads home amounts. The
            // comparison ignores case. With home code "ZAR", " usd " becomes "usd" and is foreign,
            // while "zar" is treated as home.
            var isForeign = requested is not null &&
                !string.Equals(requested, db.HomeCurrencyCode, StringComparison.OrdinalIgnoreCase);
            // A foreign statement keeps the trimmed code in the caller's casing; otherwise the
            // resolver's home code is used.
            var statementCurrency = isForeign ? requested! : db.HomeCurrencyCode;
            var debitCol = isForeign ? "p.fForeignDebit" : "p.Debit";
            var creditCol = isForeign ? "p.fForeignCredit" : "p.Credit";
            // The inner join both drops rows of other currencies and checks the code against the
            // Currency table. A home statement has no join, so every PostAR row of the account is
            // summed in the home columns.
            var currencyJoin = isForeign
                ? "JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID AND cur.CurrencyCode = @currency"
                : string.Empty;

            // Outstanding up to the end of the statement period — a single
            // aggregate, no streaming.
            var balanceSql = $@"
                DECLARE @periodEnd date = DATEADD(MONTH, 1, DATEFROMPARTS(@year, @month, 1));
                SELECT  (SELECT Name FROM Client WHERE Account = @account) AS CustomerName,
                        SUM({debitCol} - {creditCol})                      AS Outstanding
                FROM    PostAR p
                {currencyJoin}
                WHERE   p.AccountLink = (SELECT DCLink FROM Client WHERE Account = @account)
                  AND   p.TxDate < @periodEnd;";

            // Assigned on both branches of the read below. The name stays empty when the account
            // has no Client row.
            decimal outstanding;
            var customerName = string.Empty;
            // The balance query gets its own connection, which is disposed at the end of this
            // block before the transaction query opens a second one.
            using (var balConn = new SqlConnection(db.ReadOnlyConnectionString))
            {
                await balConn.OpenAsync(ct).ConfigureAwait(false);
                using var balCmd = NewCommand(balanceSql, balConn);
                balCmd.Parameters.AddWithValue("@account", accountNumber);
                balCmd.Parameters.AddWithValue("@year", periodYear);
                balCmd.Parameters.AddWithValue("@month", periodMonth);
                // @currency is bound only when the SQL text contains the currency join that refers
                // to it.
                if (isForeign) balCmd.Parameters.AddWithValue("@currency", requested);
                using var balReader = await balCmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
                // An aggregate with no GROUP BY returns one row even when no PostAR row matches.
                // SUM is then NULL, and SafeDecimal turns it into 0; the else branch only covers a
                // reader that yields no row at all.
                if (await balReader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // The name comes from a scalar subquery, so an unknown account yields NULL and
                    // therefore an empty string rather than an error.
                    customerName = SafeString(balReader, 0);
                    outstanding = SafeDecimal(balReader, 1);
                }
                else
                {
                    outstanding = 0m;
                }
            }

            // PostAR transactions for the month, in date order.
            var sql = $@"
                DECLARE @periodStart date = DATEFROMPARTS(@year, @month, 1);
                DECLARE @rangeEnd    date = DATEADD(MONTH, 1, @periodStart);
                SELECT  p.AutoIdx,
                        p.TxDate,
                        p.Description,
                        p.Reference,
                        {debitCol},
                        {creditCol},
                        p.Tax_Amount,
                        tc.Code AS TrCode
                FROM    PostAR p
                {currencyJoin}
                LEFT JOIN TrCodes tc ON tc.idTrCodes = p.TrCodeID
                WHERE   p.AccountLink = (SELECT DCLink FROM Client WHERE Account = @account)
                  AND   p.TxDate >= @periodStart
                  AND   p.TxDate <  @rangeEnd
                ORDER BY p.TxDate;";

            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@account", accountNumber);
            cmd.Parameters.AddWithValue("@year", periodYear);
            cmd.Parameters.AddWithValue("@month", periodMonth);
            if (isForeign) cmd.Parameters.AddWithValue("@currency", requested);

            // currentCharges is the net movement of every row in the month, including credit rows
            // that are not listed, and it goes only into the statement JSON.
            var transactions = new List<CreateTransactionResponse>();
            decimal currentCharges = 0m;
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // Column 5 is the credit column chosen above, home or foreign. Column 4 is its
                    // debit counterpart.
                    var credit = SafeDecimal(reader, 5);
                    currentCharges += SafeDecimal(reader, 4) - credit;

                    // Every row counts towards the current charges, but a
                    // credit row is only listed as a transaction when its
                    // TrCode is an allowed receipt code.
                    if (credit > 0m && !IsReceiptCode(SafeString(reader, 7), _receiptCodes))
                    {
                        continue;
                    }

                    // Listed rows carry only the AutoIdx, the reference and the date; their
                    // amounts are not copied into the response.
                    transactions.Add(new CreateTransactionResponse
                    {
                        Success = true,
                        ErpTransactionId = SafeString(reader, 0),
                        ErpReference = SafeString(reader, 3),
                        IsPosted = true,
                        ProcessedAt = reader.IsDBNull(1) ? DateTimeOffset.UtcNow : new DateTimeOffset(reader.GetDateTime(1), TimeSpan.Zero),
                    });
                }
            }

            // First of the month, plus one month, minus one day gives the month's last day. A
            // month of 2 therefore gives the 28th or the 29th, depending on the year.
            var lastDay = new DateTime(periodYear, periodMonth, 1).AddMonths(1).AddDays(-1);
            // Year times 100 plus month yields a yyyyMM number. The month never exceeds two
            // digits, so periods sort numerically in calendar order.
            var erpPeriod = periodYear * 100 + periodMonth;

            // Balance and TotalAmount both carry the outstanding amount up to the period end;
            // TransactionCount counts only the listed rows.
            return new StatementResponse
            {
                AccountNumber = accountNumber,
                StatementPeriod = $"{periodYear:D4}{periodMonth:D2}",
                StatementDate = lastDay,
                Balance = outstanding,
                Transactions = transactions,
                TransactionCount = transactions.Count,
                TotalAmount = outstanding,
                ErpPeriod = erpPeriod,
                // Tagged with the currency actually read — home as well as foreign.
                CurrencyCode = statementCurrency,
                StatementJsonData = BuildStatementJson(
                    customerName, outstanding, currentCharges,
                    statementCurrency, erpPeriod, lastDay),
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Maps an unmapped currency to a validation error; it comes from Resolve, before any
            // connection is opened.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Any SQL, connection or date-construction failure lands here and is logged with the
            // account and period. Only the exception message is returned to the caller.
            _logger.LogError(ex, "GenerateStatement failed for {Account} {Year}-{Month:D2}", accountNumber, periodYear, periodMonth);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Bulk statement variant — one grouped query returns, per account, the
    /// balance at the end of the period, the number of rows inside the period
    /// and the period's net movement. <c>ArrearsBalance</c> is that balance
    /// less the movement. A foreign request reads the foreign columns and only
    /// that currency's rows. Paging works as in
    /// <see cref="GetDebtorBalancesAsync"/>: the next cursor is the last
    /// account read, set only when a full page came back.
    /// </summary>
    public async Task<ErrorOr<StatementsResponse>> GetStatementsAsync(
        StatementsQueryRequest filter, CancellationToken ct)
    {
        try
        {
            // Resolve throws for an unmapped currency before any SQL is built.
            var db = _resolver.Resolve(filter.Currency);

            var requested = string.IsNullOrWhiteSpace(filter.Currency) ? null : filter.Currency.Trim();
            var isForeign = requested is not null &&
                !string.Equals(requested, db.HomeCurrencyCode, StringComparison.OrdinalIgnoreCase);
            var statementCurrency = isForeign ? requested! : db.HomeCurrencyCode;
            var debitCol = isForeign ? "p.fForeignDebit" : "p.Debit";
            var creditCol = isForeign ? "p.fForeignCredit" : "p.Credit";
            // The filter is part of the LEFT JOIN's ON clause, so clients with no rows in the
            // currency are still returned with NULL sums. If the code is not in Currency, the
            // subquery is NULL, nothing joins and every sum is NULL. A home request adds no filter
            // at all.
            var currencyFilter = isForeign
                ? " AND p.iCurrencyID = (SELECT CurrencyLink FROM Currency WHERE CurrencyCode = @currency)"
                : string.Empty;

            // The account range applies only when both bounds are non-blank; a single bound on its
            // own is ignored.
            var hasRange = !string.IsNullOrWhiteSpace(filter.StartAccountNumber)
                        && !string.IsNullOrWhiteSpace(filter.EndAccountNumber);

            // A null, zero or negative PageSize means unpaged: no TOP clause and the after-cursor
            // is ignored.
            var paged = filter.PageSize is > 0;
            var where = new List<string>();
            if (hasRange) where.Add("c.Account >= @start AND c.Account <= @end");
            // Keyset paging: with ORDER BY c.Account, "after" resumes strictly past the last
            // account the caller already holds.
            if (paged && !string.IsNullOrEmpty(filter.AfterAccount)) where.Add("c.Account > @after");
            var whereClause = where.Count > 0 ? "WHERE " + string.Join(" AND ", where) : string.Empty;
            // TOP is applied to the grouped rows, so it limits accounts, not PostAR rows.
            var topClause = paged ? "TOP (@pageSize)" : string.Empty;

            // Balance sums every row before the period end, while TxCount and PeriodMovement count
            // only rows inside the month. All three are NULL for a client with no joined rows.
            var sql = $@"
                DECLARE @periodStart date = DATEFROMPARTS(@year, @month, 1);
                DECLARE @periodEnd   date = DATEADD(MONTH, 1, @periodStart);
                SELECT  {topClause}
                        c.Account,
                        c.Name,
                        SUM(CASE WHEN p.TxDate < @periodEnd THEN {debitCol} - {creditCol} ELSE 0 END) AS Balance,
                        SUM(CASE WHEN p.TxDate >= @periodStart AND p.TxDate < @periodEnd THEN 1 ELSE 0 END) AS TxCount,
                        SUM(CASE WHEN p.TxDate >= @periodStart AND p.TxDate < @periodEnd THEN {debitCol} - {creditCol} ELSE 0 END) AS PeriodMovement
                FROM    Client c
                LEFT JOIN PostAR p ON p.AccountLink = c.DCLink{currencyFilter}
                {whereClause}
                GROUP BY c.Account, c.Name
                ORDER BY c.Account;";

            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@year", filter.PeriodYear);
            cmd.Parameters.AddWithValue("@month", filter.PeriodMonth);
            if (isForeign) cmd.Parameters.AddWithValue("@currency", requested);
            if (hasRange)
            {
                cmd.Parameters.AddWithValue("@start", filter.StartAccountNumber);
                cmd.Parameters.AddWithValue("@end", filter.EndAccountNumber);
            }
            if (paged)
            {
                // PageSize is known to be positive here, because paged requires it.
                cmd.Parameters.AddWithValue("@pageSize", filter.PageSize!.Value);
                if (!string.IsNullOrEmpty(filter.AfterAccount))
                {
                    cmd.Parameters.AddWithValue("@after", filter.AfterAccount);
                }
            }

            var statements = new List<StatementSummary>();
            var totalAmount = 0m;
            var readCount = 0;
            string? lastReadAccount = null;
            // Reads one grouped row per account, in account order.
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    readCount++;
                    // The cursor is taken before the zero-balance filter, so accounts that are
                    // filtered out still move paging forward.
                    lastReadAccount = SafeString(reader, 0);

                    var balance = SafeDecimal(reader, 2);
                    // A NULL balance reads as 0, so with ExcludeZeroBalance set, clients without
                    // postings are dropped as well.
                    if (filter.ExcludeZeroBalance && balance == 0m) continue;

                    // The page total sums only the balances that are kept.
                    totalAmount += balance;
                    var customerName = SafeString(reader, 1);
                    var movement = SafeDecimal(reader, 4);
                    // The statement date and ERP period are the same for every row; they follow
                    // the same last-day and yyyyMM arithmetic as GenerateStatementAsync.
                    var statementDate = new DateTime(filter.PeriodYear, filter.PeriodMonth, 1).AddMonths(1).AddDays(-1);
                    var erpPeriod = filter.PeriodYear * 100 + filter.PeriodMonth;

                    // One summary per kept account, where CurrentBalance and TotalAmount both
                    // carry the period-end balance.
                    statements.Add(new StatementSummary
                    {
                        AccountNumber = lastReadAccount,
                        CustomerName = customerName,
                        StatementDate = statementDate,
                        TotalAmount = balance,
                        CurrentBalance = balance,
                        ArrearsBalance = balance - movement,
                        TransactionCount = reader.IsDBNull(3) ? 0 : reader.GetInt32(3),
                        ErpPeriod = erpPeriod,
                        CurrencyCode = statementCurrency,
                        StatementJsonData = BuildStatementJson(
                            customerName, balance, movement, statementCurrency, erpPeriod, statementDate),
                    });
                }
            }

            // Example: PageSize 50 and 50 accounts read, of which 10 have zero balances and are
            // excluded. The response holds 40 statements, but the cursor is the 50th account. A
            // short or empty page leaves the cursor null, which ends the listing.
            var nextAfter = paged && readCount == filter.PageSize!.Value ? lastReadAccount : null;

            // TotalCount and TotalAmount describe this page's returned statements only, not the
            // whole ledger.
            return new StatementsResponse
            {
                Statements = statements,
                TotalCount = statements.Count,
                TotalAmount = totalAmount,
                PeriodStart = new DateTime(filter.PeriodYear, filter.PeriodMonth, 1),
                PeriodEnd = new DateTime(filter.PeriodYear, filter.PeriodMonth, 1).AddMonths(1).AddDays(-1),
                GeneratedAt = DateTimeOffset.UtcNow,
                NextAfterAccount = nextAfter,
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve, reported before any SQL runs.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Logged without request details; only the exception message reaches the caller.
            _logger.LogError(ex, "GetStatements failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Lists each client's balance in one currency, in account order, optionally within an account
    /// range and page by page after an account cursor. Zero and credit balances are dropped unless
    /// requested, yet they still advance the cursor.
    /// </summary>
    public async Task<ErrorOr<DebtorBalancesResponse>> GetDebtorBalancesAsync(
        DebtorBalancesQueryRequest filter, CancellationToken ct)
    {
        try
        {
            // Resolve throws CurrencyNotMappedException for an unmapped code before any SQL is
            // built.
            var db = _resolver.Resolve(filter.Currency);

            // A foreign request reads the foreign columns AND only that
            // currency's own rows; a home request keeps only rows carrying
            // the home-currency sentinel (iCurrencyID = 0).
            var requestedCurrency = string.IsNullOrWhiteSpace(filter.Currency) ? null : filter.Currency.Trim();
            var isForeign = requestedCurrency is not null &&
                !string.Equals(requestedCurrency, db.HomeCurrencyCode, StringComparison.OrdinalIgnoreCase);
            var balanceCurrency = isForeign ? requestedCurrency! : db.HomeCurrencyCode;
            var debitCol = isForeign ? "p.fForeignDebit" : "p.Debit";
            var creditCol = isForeign ? "p.fForeignCredit" : "p.Credit";
            // Unlike the statement queries, a home request here, including one with no currency,
            // keeps only rows with iCurrencyID = 0. Because the filter sits in the ON clause, a
            // client with no matching rows still appears.
            var currencyFilter = isForeign
                ? " AND p.iCurrencyID = (SELECT CurrencyLink FROM Currency WHERE CurrencyCode = @currency)"
                : " AND p.iCurrencyID = 0";

            // Both bounds must be non-blank for the range to apply; either alone is ignored.
            var hasRange = !string.IsNullOrWhiteSpace(filter.StartAccountNumber)
                        && !string.IsNullOrWhiteSpace(filter.EndAccountNumber);

            // Paged when the caller sets a positive PageSize; unpaged (every
            // account) when PageSize is null or 0.
            var paged = filter.PageSize is > 0;
            var where = new List<string>();
            if (hasRange) where.Add("c.Account >= @start AND c.Account <= @end");
            if (paged && !string.IsNullOrEmpty(filter.AfterAccount)) where.Add("c.Account > @after");
            // The conditions are joined with AND, so a range and a cursor together narrow the page
            // to accounts inside the range past the cursor.
            var whereClause = where.Count > 0 ? "WHERE " + string.Join(" AND ", where) : string.Empty;
            var topClause = paged ? "TOP (@pageSize)" : string.Empty;

            // COALESCE turns the NULL sum of a client without matching rows into 0, so such
            // clients fall under the zero-balance filter.
            var sql = $@"
                SELECT  {topClause}
                        c.Account,
                        c.Name,
                        COALESCE(SUM({debitCol} - {creditCol}), 0) AS Balance
                FROM    Client c
                LEFT JOIN PostAR p ON p.AccountLink = c.DCLink{currencyFilter}
                {whereClause}
                GROUP BY c.Account, c.Name
                ORDER BY c.Account;";

            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            // @currency is bound only for the foreign filter text that names it.
            if (isForeign) cmd.Parameters.AddWithValue("@currency", requestedCurrency);
            if (hasRange)
            {
                cmd.Parameters.AddWithValue("@start", filter.StartAccountNumber);
                cmd.Parameters.AddWithValue("@end", filter.EndAccountNumber);
            }
            if (paged)
            {
                cmd.Parameters.AddWithValue("@pageSize", filter.PageSize!.Value);
                if (!string.IsNullOrEmpty(filter.AfterAccount))
                {
                    cmd.Parameters.AddWithValue("@after", filter.AfterAccount);
                }
            }

            var rows = new List<DebtorBalanceEntry>();
            var readCount = 0;
            string? lastReadAccount = null;
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    readCount++;
                    // Recorded for every row read, before the filters below, so that the cursor
                    // covers skipped accounts too.
                    lastReadAccount = SafeString(reader, 0);

                    var balance = SafeDecimal(reader, 2);
                    // With both flags off, a balance of 0 is dropped here and a balance of -20 by
                    // the next check; a balance of 35 is kept.
                    if (!filter.IncludeZeroBalance && balance == 0m) continue;
                    if (!filter.IncludeCredit && balance < 0m) continue;

                    rows.Add(new DebtorBalanceEntry
                    {
                        AccountNumber = lastReadAccount,
                        CustomerName = SafeString(reader, 1),
                        Balance = balance,
                    });
                }
            }

            // A full paged fetch means there may be more accounts; report the
            // last account READ (not the last returned) so the cursor advances
            // even when zero/credit rows are filtered out. A short or empty
            // page means the listing is exhausted.
            var nextAfter = paged && readCount == filter.PageSize!.Value ? lastReadAccount : null;

            // CurrencyCode is the currency actually read (the trimmed request or the home code),
            // and AsAt is the time of the read rather than a period end.
            return new DebtorBalancesResponse
            {
                CurrencyCode = balanceCurrency,
                AsAt = DateTimeOffset.UtcNow,
                Balances = rows,
                NextAfterAccount = nextAfter,
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve; no connection has been opened.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Only the exception message is returned; the log entry carries the full exception.
            _logger.LogError(ex, "GetDebtorBalances failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Every <c>Client</c> as a debtor, one page at a time. Blank strings
    /// are returned as null rather than forwarded.
    /// </summary>
    public async Task<ErrorOr<DebtorsResponse>> GetDebtorsAsync(DebtorsQueryRequest filter, CancellationToken ct)
    {
        try
        {
            // The currency only selects the company database; every client in it is listed
            // whatever its own currency.
            var db = _resolver.Resolve(filter.Currency);

            // `AfterAccount` is the last account the caller already has; an
            // empty value means start from the beginning.
            var after = string.IsNullOrEmpty(filter.AfterAccount) ? null : filter.AfterAccount;
            // The page is always limited by PageSize, with no unpaged mode, and account order
            // makes the "after" cursor a stable keyset.
            var sql = $@"
                SELECT  TOP (@pageSize)
                        c.Account,
                        c.Name,
                        c.Tax_Number,
                        c.Registration,
                        c.Telephone,
                        c.EMail,
                        c.BFOpenType,
                        c.iCurrencyID,
                        cur.CurrencyCode
                FROM    Client c
                LEFT JOIN Currency cur ON cur.CurrencyLink = c.iCurrencyID
                {(after is null ? string.Empty : "WHERE c.Account > @after")}
                ORDER BY c.Account;";

            // The WHERE clause exists only when a cursor is given, so @after is bound just in that
            // case below.
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@pageSize", filter.PageSize);
            if (after is not null) cmd.Parameters.AddWithValue("@after", after);

            var debtors = new List<DebtorEntry>();
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // CurrencyCode: a null or 0 iCurrencyID means home — carry
                    // the configured home currency. Otherwise the joined
                    // Currency.CurrencyCode (empty when the join misses).
                    var isHome = reader.IsDBNull(7) || Convert.ToInt32(reader.GetValue(7)) == 0;
                    var code = isHome ? db.HomeCurrencyCode : SafeString(reader, 8);
                    // Account and name are trimmed. The four optional text fields become null when
                    // blank, and the currency code is trimmed and upper-cased.
                    debtors.Add(new DebtorEntry
                    {
                        AccountNumber = SafeString(reader, 0).Trim(),
                        Name = SafeString(reader, 1).Trim(),
                        TaxNumber = Blank(SafeString(reader, 2)),
                        Registration = Blank(SafeString(reader, 3)),
                        Telephone = Blank(SafeString(reader, 4)),
                        Email = Blank(SafeString(reader, 5)),
                        // Client.BFOpenType = 1 flags a balance-forward account.
                        IsBalanceForward = !reader.IsDBNull(6) && Convert.ToInt32(reader.GetValue(6)) == 1,
                        CurrencyCode = code.Trim().ToUpperInvariant(),
                    });
                }
            }

            // A page exactly PageSize long may have more rows after it, so the trimmed account of
            // its last row becomes the next cursor; a shorter page returns null.
            return new DebtorsResponse
            {
                Debtors = debtors,
                // A page that came back short of the limit is the last
                // one — signal the caller to stop asking.
                NextAfterAccount = debtors.Count == filter.PageSize ? debtors[debtors.Count - 1].AccountNumber : null,
                AsAt = DateTimeOffset.UtcNow,
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve, reported before any SQL runs.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Logged with the cursor the caller sent, so a failing page can be retried from the
            // same place.
            _logger.LogError(ex, "GetDebtors failed after {After}", filter.AfterAccount);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Billing codes: the debtors module's debit-side transaction codes with
    /// their debit and credit ledger accounts. <c>RecentUse</c> counts the
    /// debit postings of each code over the last 12 months.
    /// </summary>
    public async Task<ErrorOr<IReadOnlyList<BillingCodeEntry>>> GetBillingCodesAsync(string? currency, CancellationToken ct)
    {
        try
        {
            // The currency only selects the company database; the codes and usage counts are not
            // filtered by currency.
            var db = _resolver.Resolve(currency);
            // ArModule is spliced in as a compile-time constant, not a parameter. RecentUse counts
            // rows with a positive home Debit dated within twelve months of the server's
            // GETDATE(), so the window moves with the database server's clock.
            var sql = $@"
                SELECT  tc.Code,
                        tc.Description,
                        a1.Master_Sub_Account,
                        a2.Master_Sub_Account,
                        (SELECT COUNT(*) FROM PostAR p
                          WHERE p.TrCodeID = tc.idTrCodes AND p.Debit > 0
                            AND p.TxDate >= DATEADD(month, -12, GETDATE())) AS RecentUse
                FROM    TrCodes tc
                LEFT JOIN Accounts a1 ON a1.AccountLink = tc.Account1Link
                LEFT JOIN Accounts a2 ON a2.AccountLink = tc.Account2Link
                WHERE   tc.iModule = {ArModule}
                  AND   tc.DebitTrans = 1
                ORDER BY tc.Code;";

            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);

            var codes = new List<BillingCodeEntry>();
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // Trimmed before GlFund, so a ledger code such as "4000/001" yields the fund
                    // "4000".
                    var debit = SafeString(reader, 2).Trim();
                    // Missing ledger accounts from the left joins read as empty strings, and a
                    // NULL count reads as 0.
                    codes.Add(new BillingCodeEntry
                    {
                        Code = SafeString(reader, 0).Trim(),
                        Description = SafeString(reader, 1).Trim(),
                        DebitAccount = debit,
                        CreditAccount = SafeString(reader, 3).Trim(),
                        Fund = GlFund(debit),
                        RecentUse = reader.IsDBNull(4) ? 0 : Convert.ToInt32(reader.GetValue(4)),
                    });
                }
            }
            // The list converts implicitly to a successful ErrorOr result; an empty list is a
            // success, not NotFound.
            return codes;
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve, before the query runs.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetBillingCodes failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Accounts with postings after <c>AfterCursor</c>, keyed on
    /// PostAR.AutoIdx; distinct accounts per page. Every posted transaction
    /// counts, regardless of transaction code. The returned cursor is the
    /// page's highest AutoIdx and <c>HasMore</c> is set when a full page
    /// was read.
    /// </summary>
    public async Task<ErrorOr<ChangedAccountsResponse>> GetChangedAccountsAsync(ChangedAccountsQueryRequest filter, CancellationToken ct)
    {
        try
        {
            // The currency picks the company database only; the query itself returns postings of
            // every currency.
            var db = _resolver.Resolve(filter.Currency);
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            // TOP limits PostAR rows, not accounts, so a page can name fewer distinct accounts
            // than PageSize. Rows whose AccountLink matches no Client are excluded by the inner
            // join.
            using var cmd = NewCommand(@"
                SELECT  TOP (@pageSize) p.AutoIdx, c.Account
                FROM    PostAR p
                JOIN    Client c ON c.DCLink = p.AccountLink
                WHERE   p.AutoIdx > @after
                ORDER BY p.AutoIdx ASC;", conn);
            // AddWithValue infers the parameter types from the request's values.
            cmd.Parameters.AddWithValue("@pageSize", filter.PageSize);
            cmd.Parameters.AddWithValue("@after", filter.AfterCursor);

            var accounts = new List<string>();
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            // Starting from the caller's cursor means an empty page hands the same cursor back.
            var cursor = filter.AfterCursor;
            var read = 0;
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    read++;
                    // Rows arrive in ascending AutoIdx, so the last row's value becomes the
                    // cursor, and Math.Max keeps it from dropping below the caller's cursor.
                    cursor = Math.Max(cursor, Convert.ToInt64(reader.GetValue(0)));
                    var account = SafeString(reader, 1).Trim();
                    // Example rows 101 "A", 102 "a", 103 "B" give accounts [A, B], cursor 103 and
                    // three rows read. Blank accounts are skipped, but their rows still move the
                    // cursor.
                    if (account.Length > 0 && seen.Add(account)) accounts.Add(account);
                }
            }

            // HasMore compares rows read, not distinct accounts, with PageSize, so a full page of
            // postings for one account still reports more.
            return new ChangedAccountsResponse
            {
                Accounts = accounts,
                Cursor = cursor,
                HasMore = read == filter.PageSize,
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve, before the connection opens.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Logged with the starting cursor so the failing window can be identified.
            _logger.LogError(ex, "GetChangedAccounts failed after {Cursor}", filter.AfterCursor);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>First segment of a ledger account code, up to the first
    /// <c>'/'</c>; empty when there is none.</summary>
    internal static string GlFund(string glAccount)
    {
        // A null input is treated as empty. A slash at index 0 also yields empty, because only a
        // non-empty first segment counts: "/100" gives "", and "4000 /A" gives "4000".
        var slash = (glAccount ?? string.Empty).IndexOf('/');
        return slash > 0 ? glAccount!.Substring(0, slash).Trim() : string.Empty;
    }

    /// <summary>
    /// Whitespace-only and empty values become null; anything else is returned trimmed.
    /// </summary>
    private static string? Blank(string value) => string.IsNullOrWhiteSpace(value) ? null : value.Trim();

    /// <summary>
    /// Receipt allow-list check (OrdinalIgnoreCase). Empty allow-list = no
    /// filtering; non-empty = the row's TrCode must be a member.
    /// </summary>
    internal static bool IsReceiptCode(string? trCode, HashSet<string> allowList)
    {
        // An empty list accepts every code, including a missing one. A non-empty list rejects a
        // null code, since null is looked up as the empty string.
        if (allowList.Count == 0) return true;
        return allowList.Contains(trCode ?? string.Empty);
    }

    /// <summary>
    /// Every command in this class is created here, so all of them share the resolver's timeout.
    /// </summary>
    private SqlCommand NewCommand(string text, SqlConnection connection) =>
        new(text, connection) { CommandTimeout = _resolver.CommandTimeoutSeconds };

    /// <summary>
    /// Returns an account's header (name and balance-forward flag) and all its PostAR rows in date
    /// order, reading both on one connection. An unknown account yields Sage.NotFound before the
    /// row query runs.
    /// </summary>
    public async Task<ErrorOr<AccountLedger>> GetAccountLedgerAsync(
        string accountNumber, string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);

            // The JOIN carries TrCode Code + Description with every row. A
            // foreign ledger reads the foreign columns and only the rows of
            // the requested currency; a home ledger keeps only rows carrying
            // the home sentinel (iCurrencyID = 0); no currency means no filter.
            var requested = string.IsNullOrWhiteSpace(currency) ? null : currency.Trim();
            var isForeign = requested is not null &&
                !string.Equals(requested, db.HomeCurrencyCode, StringComparison.OrdinalIgnoreCase);
            var debitCol = isForeign ? "p.fForeignDebit" : "p.Debit";
            var creditCol = isForeign ? "p.fForeignCredit" : "p.Credit";
            // Three cases: no currency gives no filter and home columns; a foreign code gives
            // foreign columns and only that currency's rows; the home code gives home columns and
            // only iCurrencyID = 0 rows. A missing currency is therefore wider here than in
            // GetDebtorBalancesAsync.
            var currencyFilter = requested is null
                ? string.Empty
                : isForeign
                    ? " AND cur.CurrencyCode = @currency AND p.iCurrencyID = cur.CurrencyLink"
                    : " AND p.iCurrencyID = 0";

            // The header is read first so that a missing account can be told apart from an account
            // with no postings.
            const string headSql = "SELECT Name, BFOpenType FROM Client WHERE Account = @account;";
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            string name;
            bool balanceForward;
            // This block disposes the header reader before the ledger command runs, because a
            // SqlConnection without MARS allows only one open reader at a time.
            using (var head = NewCommand(headSql, conn))
            {
                head.Parameters.AddWithValue("@account", accountNumber);
                using var r = await head.ExecuteReaderAsync(ct).ConfigureAwait(false);
                // Returning from inside the using blocks still disposes the reader, command and
                // connection.
                if (!await r.ReadAsync(ct).ConfigureAwait(false))
                    return Error.NotFound("Sage.NotFound", $"Customer account '{accountNumber}' does not exist (company database '{db.CompanyDatabase}').");
                name = SafeString(r, 0);
                balanceForward = !r.IsDBNull(1) && Convert.ToInt32(r.GetValue(1)) == 1;
            }

            // The Currency join is a LEFT JOIN, so only the currency filter, when present, narrows
            // rows. Sorting on AutoIdx after TxDate fixes the order of same-day rows.
            var sql = $@"
                SELECT  p.AutoIdx,
                        p.TxDate,
                        p.Reference,
                        p.Description,
                        tc.Code,
                        tc.Description,
                        {debitCol},
                        {creditCol},
                        p.Outstanding,
                        p.fExchangeRate
                FROM    PostAR p
                JOIN    Client c ON c.DCLink = p.AccountLink
                LEFT JOIN TrCodes tc ON tc.idTrCodes = p.TrCodeID
                LEFT JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID
                WHERE   c.Account = @account{currencyFilter}
                ORDER BY p.TxDate ASC, p.AutoIdx ASC;";

            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@account", accountNumber);
            // @currency is bound only when the foreign filter text refers to it.
            if (isForeign) cmd.Parameters.AddWithValue("@currency", requested);

            var entries = new List<LedgerEntry>();
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // Rows come in date order with AutoIdx as the tie-break.
                    // A foreign row's outstanding amount is converted with the
                    // row's own exchange rate (0 when no rate is recorded).
                    var date = reader.IsDBNull(1) ? DateTime.MinValue : reader.GetDateTime(1);
                    var outstanding = SafeDecimal(reader, 8);
                    if (isForeign)
                    {
                        var exchangeRate = SafeDecimal(reader, 9);
                        // The outstanding amount is divided by the row's rate: 1500 at rate 15
                        // gives 100. A zero, negative or NULL rate gives 0 instead of a division
                        // error.
                        outstanding = exchangeRate > 0m ? outstanding / exchangeRate : 0m;
                    }
                    // The date is relabelled as UTC without shifting it. Math.Round(decimal, 2)
                    // rounds midpoints to even, so 10.125 becomes 10.12.
                    entries.Add(new LedgerEntry
                    {
                        TransactionId = Convert.ToInt64(reader.GetValue(0)),
                        Date = new DateTimeOffset(DateTime.SpecifyKind(date, DateTimeKind.Utc), TimeSpan.Zero),
                        Reference = SafeString(reader, 2),
                        Description = SafeString(reader, 3),
                        TransactionCode = SafeString(reader, 4),
                        TransactionCodeDescription = SafeString(reader, 5),
                        Debit = Math.Round(SafeDecimal(reader, 6), 2),
                        Credit = Math.Round(SafeDecimal(reader, 7), 2),
                        Outstanding = Math.Round(outstanding, 2),
                    });
                }
            }

            // The currency reported is the trimmed request when foreign, otherwise the home code,
            // including when no currency was asked for.
            return new AccountLedger
            {
                AccountNumber = accountNumber,
                CustomerName = name,
                CurrencyCode = isForeign ? requested! : db.HomeCurrencyCode,
                IsBalanceForward = balanceForward,
                Entries = entries,
            };
        }
        catch (CurrencyNotMappedException ex)
        {
            // Unmapped currency from Resolve, before the connection opens.
            return Error.Validation("Sage.Validation", ex.Message);
        }
        catch (Exception ex)
        {
            // Logged with the account number; only the message is returned.
            _logger.LogError(ex, "GetAccountLedger failed for account {Account}", accountNumber);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Reports whether a client is flagged balance-forward (BFOpenType = 1), distinguishing a
    /// missing account from a NULL flag.
    /// </summary>
    public async Task<ErrorOr<bool>> IsBalanceForwardAsync(
        string accountNumber, string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            const string sql = "SELECT BFOpenType FROM Client WHERE Account = @account;";
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@account", accountNumber);
            // ExecuteScalarAsync returns null when no Client row matches and DBNull when
            // BFOpenType is NULL, so the two cases are handled separately.
            var raw = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false);
            if (raw is null)
                return Error.NotFound("Sage.NotFound", $"Customer account '{accountNumber}' does not exist.");
            // A NULL flag or any value other than 1 reads as false.
            return raw is not DBNull && Convert.ToInt32(raw) == 1;
        }
        catch (CurrencyNotMappedException ex)
        {
            return Error.Validation("Sage.Validation", ex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "IsBalanceForward failed for account {Account}", accountNumber);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Lists the debit rows of an account that still have an outstanding amount, oldest first. For
    /// a foreign request each item also carries the row's exchange rate and the converted amount.
    /// </summary>
    public async Task<ErrorOr<IReadOnlyList<OpenItem>>> GetOpenItemsAsync(
        string accountNumber, string? currency, CancellationToken ct)
    {
        try
        {
            // Open items: the account's debit rows that still carry an
            // outstanding amount, in date order. The currency filter follows
            // the ledger reader. A foreign item also carries its exchange rate
            // and the outstanding amount converted with it.
            var db = _resolver.Resolve(currency);
            var requested = string.IsNullOrWhiteSpace(currency) ? null : currency.Trim();
            // Same three-way currency choice as the ledger: none, foreign, or home with the
            // iCurrencyID = 0 sentinel.
            var isForeign = requested is not null &&
                !string.Equals(requested, db.HomeCurrencyCode, StringComparison.OrdinalIgnoreCase);
            string currencyFilter;
            if (requested is null) currencyFilter = string.Empty;
            else if (isForeign) currencyFilter =
                " AND cur.CurrencyCode = @currency AND p.iCurrencyID = cur.CurrencyLink";
            else currencyFilter =
                " AND p.iCurrencyID = 0";

            // The Debit > 0 test always uses the home Debit column, even for a foreign request;
            // the currency filter is appended after the Outstanding test.
            var sql = $@"
                SELECT  p.AutoIdx,
                        p.TxDate,
                        p.Reference,
                        p.Description,
                        p.Outstanding,
                        p.fExchangeRate
                FROM    PostAR p
                JOIN    Client c ON c.DCLink = p.AccountLink
                LEFT JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID
                WHERE   c.Account = @account
                  AND   p.Debit > 0
                  AND   p.Outstanding > 0{currencyFilter}
                ORDER BY p.TxDate ASC, p.AutoIdx ASC;";
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@account", accountNumber);
            if (isForeign) cmd.Parameters.AddWithValue("@currency", requested);
            var items = new List<OpenItem>();
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    var date = reader.IsDBNull(1) ? DateTime.MinValue : reader.GetDateTime(1);
                    var outstanding = SafeDecimal(reader, 4);
                    // Home items keep an empty Currency and null rate fields; only foreign items
                    // fill them.
                    var currencyOut = string.Empty;
                    decimal? exchangeRateOut = null;
                    decimal? foreignOut = null;
                    if (isForeign)
                    {
                        currencyOut = requested!;
                        var exchangeRate = SafeDecimal(reader, 5);
                        // 1500 outstanding at rate 15 gives a foreign amount of 100, left
                        // unrounded. With a zero or NULL rate both fields stay null, but the item
                        // is still listed.
                        if (exchangeRate > 0m) { exchangeRateOut = exchangeRate; foreignOut = outstanding / exchangeRate; }
                    }
                    items.Add(new OpenItem
                    {
                        TransactionId = Convert.ToInt64(reader.GetValue(0)),
                        Date = new DateTimeOffset(DateTime.SpecifyKind(date, DateTimeKind.Utc), TimeSpan.Zero),
                        Reference = SafeString(reader, 2),
                        Description = SafeString(reader, 3),
                        Outstanding = outstanding,
                        Currency = currencyOut,
                        ExchangeRate = exchangeRateOut,
                        ForeignOutstanding = foreignOut,
                    });
                }
            }
            // An empty list is a success; an unknown account is not reported as NotFound here.
            return items;
        }
        catch (CurrencyNotMappedException ex)
        {
            // Unmapped currency from Resolve, before any SQL runs.
            return Error.Validation("Sage.Validation", ex.Message);
        }
        catch (Exception ex)
        {
            // Logged with the account number; only the message is returned.
            _logger.LogError(ex, "GetOpenItems failed for account {Account}", accountNumber);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Rebuilds the invoice lines behind one PostAR row. It prefers per-line detail passed through
    /// VAT reconstruction, and otherwise builds a single line from the PostAR row, refusing when
    /// that row's tax is unknown.
    /// </summary>
    public async Task<ErrorOr<IReadOnlyList<SourceInvoiceLine>>> GetInvoiceLinesAsync(
        long transactionId, string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);

            // One connection serves both the detail query and the fallback; each reader is
            // disposed before the next command runs.
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);

            // Per-line detail from the invoice lines behind the PostAR row,
            // with each line's own VAT amount and rate. When the detail query
            // fails, the document row below is used instead.
            var charges = new List<SourceInvoiceLine>();
            // Only SqlException is caught here, so the fallback is tried; cancellation and other
            // exceptions go to the outer catch.
            try
            {
                // The invoice is found by matching InvNumber to the PostAR Reference for the same
                // account. When no invoice or no lines match, no rows come back and the fallback
                // runs.
                var sql = $@"
                SELECT  il.cDescription,
                        il.fQuantityLineTotIncl,
                        il.fQuantityLineTaxAmount,
                        il.fTaxRate,
                        gl.Master_Sub_Account AS GLAccountCode,
                        st.Code               AS StockCode,
                        il.fQuantity,
                        il.fUnitPriceIncl
                FROM    PostAR p
                JOIN    InvNum inv ON inv.InvNumber = p.Reference AND inv.AccountID = p.AccountLink
                JOIN    _btblInvoiceLines il ON il.iInvoiceID = inv.AutoIndex
                LEFT JOIN Accounts gl ON gl.AccountLink = il.iLedgerAccountID
                LEFT JOIN StkItem st ON st.StockLink = il.iStockCodeID
                WHERE   p.AutoIdx = @id
                ORDER BY il.idInvoiceLines;";
                using (var cmd = NewCommand(sql, conn))
                {
                    cmd.Parameters.AddWithValue("@id", transactionId);
                    using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
                    while (await reader.ReadAsync(ct).ConfigureAwait(false))
                    {
                        var lineInclusive = SafeDecimal(reader, 1);
                        var lineTax = SafeDecimal(reader, 2);
                        // Example: an inclusive line of 115 with tax 15 and no recorded rate gives
                        // 15 / (115 - 15) * 100 = 15.00. With zero tax, or when tax equals the
                        // whole amount, the rate is 0.
                        var knownRate = SafeDecimal(reader, 3);
                        // A recorded rate wins; otherwise the rate is derived
                        // from the line's tax against its net amount.
                        charges.Add(new SourceInvoiceLine
                        {
                            Description = SafeString(reader, 0),
                            Amount = lineInclusive,
                            TaxRate = knownRate > 0m
                                ? knownRate
                                : lineInclusive - lineTax != 0m && lineTax != 0m
                                    ? Math.Round(lineTax / (lineInclusive - lineTax) * 100m, 2)
                                    : 0m,
                            GLAccount = SafeString(reader, 4),
                            ServiceCode = SafeString(reader, 5),
                            Quantity = SafeNullableDecimal(reader, 6),
                            UnitPrice = SafeNullableDecimal(reader, 7),
                        });
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                // After the warning, execution continues to the check below with whatever lines
                // were collected.
                _logger.LogWarning(sqlEx,
                    "Invoice-line detail query failed for PostAR {TxId} — falling back to the document row",
                    transactionId);
            }

            // Any lines read from the detail query are sent to VAT reconstruction, and the
            // fallback is skipped.
            if (charges.Count > 0)
            {
                // Reconstruction uses the tax settings from the constructor and returns either
                // adjusted lines or errors.
                var reconstruction = VatReconstructor.Reconstruct(charges, _tax);
                if (reconstruction.IsError)
                {
                    // Refuse rather than emit an invoice whose VAT could not
                    // be determined line by line.
                    _logger.LogError(
                        "Per-line VAT reconstruction failed for PostAR {TxId}: {Reason}",
                        transactionId, reconstruction.FirstError.Description);
                    // The reconstruction errors are passed through unchanged instead of being
                    // wrapped as Sage.SdkError.
                    return reconstruction.Errors;
                }

                // ErrorOrFactory.From wraps the reconstructed lines as a successful result.
                return ErrorOrFactory.From(reconstruction.Value);
            }

            // Header fallback: one line from the document row, text and
            // amounts only — no GL account, service code or quantity.
            const string fallbackSql = @"
                SELECT  p.Description, p.Reference, p.Debit, p.Tax_Amount
                FROM    PostAR p
                WHERE   p.AutoIdx = @id;";
            // The fallback runs on the same connection, after the detail reader has been disposed.
            using var fallback = NewCommand(fallbackSql, conn);
            fallback.Parameters.AddWithValue("@id", transactionId);
            using var doc = await fallback.ExecuteReaderAsync(ct).ConfigureAwait(false);
            // A missing PostAR row is reported only here; the detail query returns no rows for it
            // without error.
            if (!await doc.ReadAsync(ct).ConfigureAwait(false))
                return Error.NotFound("Sage.NotFound", $"No PostAR row with AutoIdx={transactionId}.");

            // The fallback always reads the home Debit column, whatever currency was requested.
            var debit = SafeDecimal(doc, 2);
            var description = SafeString(doc, 0);
            // A blank description falls back to the row's reference.
            if (string.IsNullOrWhiteSpace(description))
                description = SafeString(doc, 1);
            // Missing tax on a positive amount is refused rather than
            // treated as zero-rated.
            var tax = SafeNullableDecimal(doc, 3);
            // A NULL Tax_Amount is refused only when the debit is positive. With a zero or
            // negative debit, the tax is taken as 0 below.
            if (!tax.HasValue && debit > 0m)
            {
                return Error.Validation("Sage.Validation",
                    $"PostAR {transactionId} has no Tax_Amount recorded, so the tax on {debit:0.00} " +
                    "cannot be determined from the document row. Refusing rather than declaring it zero-rated.");
            }
            // From here the tax is known, or it is the allowed zero case from the check above.
            var headerTax = tax ?? 0m;
            return new List<SourceInvoiceLine>
            {
                // TaxRate derived from the recorded amounts.
                new()
                {
                    // Example: a debit of 115 with tax 15 gives a rate of 15.00, and tax 0 gives
                    // 0. Only description, amount and rate are set.
                    Description = description,
                    Amount = debit,
                    TaxRate = debit - headerTax != 0m && headerTax != 0m
                        ? Math.Round(headerTax / (debit - headerTax) * 100m, 2)
                        : 0m,
                },
            };
        }
        catch (CurrencyNotMappedException cex)
        {
            // Unmapped currency from Resolve, before the connection opens.
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            // Non-SQL failures, and SQL failures in the fallback query, are logged here with the
            // AutoIdx.
            _logger.LogError(ex, "GetInvoiceLines failed for PostAR {TxId}", transactionId);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Reads the HighestVer value from _etblSystem and returns it as an integer, parsed as hex
    /// first and decimal second.
    /// </summary>
    public async Task<ErrorOr<int>> GetSchemaVersionAsync(string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            const string sql = "SELECT cValue FROM _etblSystem WHERE cIdentity = 'HighestVer';";
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            var raw = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false);
            // Anything that is not a non-blank string counts as missing: null when no row exists,
            // DBNull, or a non-string column value.
            if (raw is not string hv || string.IsNullOrWhiteSpace(hv))
                return Error.NotFound("Sage.NotFound", "_etblSystem.HighestVer is missing — database may pre-date Evolution or be uninitialised.");
            var trimmed = hv.Trim();
            // An optional "0x" or "0X" prefix is stripped before the hex parse; the decimal parse
            // below still uses the untrimmed-prefix text.
            var hex = trimmed.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? trimmed.Substring(2) : trimmed;
            // Hex is tried first, so "10" returns 16 and "0x1A" returns 26. The decimal parse only
            // decides strings that hex rejects, such as "-3", which gives -3.
            if (int.TryParse(hex, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out var v) ||
                int.TryParse(trimmed, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out v))
                return v;
            // Reached when neither parse succeeds, for example with "0x" alone or "1.5".
            return Error.Failure("Sage.SdkError", $"_etblSystem.HighestVer value '{hv}' is not a valid hex or decimal integer.");
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetSchemaVersion failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Looks up the currency code of a Currency link in the resolved company database.
    /// </summary>
    public async Task<ErrorOr<string>> GetCurrencyCodeAsync(int currencyLink, string? currency, CancellationToken ct)
    {
        // Links of zero or below are rejected before Resolve runs, so an unmapped currency is not
        // reported in this case.
        if (currencyLink <= 0)
            return Error.NotFound("Sage.NotFound", $"currencyLink={currencyLink} is the home-currency sentinel; use the configured home currency code.");
        try
        {
            var db = _resolver.Resolve(currency);
            const string sql = "SELECT CurrencyCode FROM Currency WHERE CurrencyLink = @link;";
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@link", currencyLink);
            var raw = await cmd.ExecuteScalarAsync(ct).ConfigureAwait(false);
            // A NULL code, a blank code or a missing row all give NotFound.
            if (raw is not string code || string.IsNullOrWhiteSpace(code))
                return Error.NotFound("Sage.NotFound", $"No Currency row with CurrencyLink={currencyLink}.");
            // Trimmed but not upper-cased, unlike the codes in GetDebtorsAsync.
            return code.Trim();
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetCurrencyCode failed for link {Link}", currencyLink);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Lists the accounting periods from _etblPeriod, newest first, each mapped to its calendar
    /// month.
    /// </summary>
    public async Task<ErrorOr<BillingPeriod[]>> GetBillingPeriodsAsync(string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            // The descending order lets GetLatestBillingPeriodAsync take element 0 as the newest
            // period.
            const string sql = @"
                SELECT  idPeriod, dPeriodDate
                FROM    _etblPeriod
                ORDER BY dPeriodDate DESC;";
            using var cmd = NewCommand(sql, conn);
            var periods = new List<BillingPeriod>();
            using (var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false))
            {
                while (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // Rows without a period date are skipped, so the array can be shorter than the
                    // table.
                    if (reader.IsDBNull(1)) continue;
                    periods.Add(MapBillingPeriod(reader.GetInt32(0), reader.GetDateTime(1)));
                }
            }
            return periods.ToArray();
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetBillingPeriods failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Finds the period of the month that holds the latest PostAR transaction. It builds a
    /// month-end period when that month has no period row, and falls back to the newest period only
    /// when PostAR is empty.
    /// </summary>
    public async Task<ErrorOr<BillingPeriod>> GetLatestBillingPeriodAsync(string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);
            // The derived table always yields one MAX row, which the WHERE drops when PostAR is
            // empty. The LEFT JOIN matches a period in the same calendar month, leaving the period
            // columns NULL when there is none, and TOP 1 keeps a single row.
            const string priorMonthSql = @"
                SELECT TOP 1 pe.idPeriod, pe.dPeriodDate, lp.MaxTx
                FROM   (SELECT MAX(TxDate) AS MaxTx FROM PostAR) lp
                LEFT JOIN _etblPeriod pe
                       ON YEAR(pe.dPeriodDate)  = YEAR(lp.MaxTx)
                      AND MONTH(pe.dPeriodDate) = MONTH(lp.MaxTx)
                WHERE  lp.MaxTx IS NOT NULL;";
            using (var cmd = NewCommand(priorMonthSql, conn))
            {
                using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
                if (await reader.ReadAsync(ct).ConfigureAwait(false))
                {
                    // A matched period row is mapped directly.
                    if (!reader.IsDBNull(0) && !reader.IsDBNull(1))
                        return MapBillingPeriod(reader.GetInt32(0), reader.GetDateTime(1));
                    // No period row for that month: the latest transaction date is turned into its
                    // month's last day, and the result has id 0 and a description without a
                    // number.
                    var maxTx = reader.GetDateTime(2);
                    var monthEnd = new DateTime(maxTx.Year, maxTx.Month, 1).AddMonths(1).AddDays(-1);
                    return MapBillingPeriod(0, monthEnd);
                }
            }
            // Reached only when PostAR has no rows. The periods are loaded with their own
            // connection while this one stays open, and their errors are passed through.
            var periodsResult = await GetBillingPeriodsAsync(currency, ct).ConfigureAwait(false);
            if (periodsResult.IsError) return periodsResult.Errors;
            if (periodsResult.Value.Length == 0)
                return Error.NotFound("Sage.NotFound", "No billing periods found.");
            // Element 0 is the newest period, because of the descending sort.
            return periodsResult.Value[0];
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetLatestBillingPeriod failed");
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Builds a period from its end date: Period is yyyyMM, StartDate is the first of that month
    /// and EndDate is the given date. An id of 0 or below drops the number from the description.
    /// </summary>
    private static BillingPeriod MapBillingPeriod(int idPeriod, DateTime end) =>
        new()
        {
            Period = end.ToString("yyyyMM"),
            Description = idPeriod > 0 ? $"Period {idPeriod} ({end:yyyy-MM})" : $"Period ({end:yyyy-MM})",
            StartDate = new DateTime(end.Year, end.Month, 1),
            EndDate = end,
            Year = end.Year,
            Month = end.Month,
        };

    /// <summary>
    /// Finds the PostAR row with the given reference and maps it to a full transaction. The row's
    /// own currency decides which amounts are read.
    /// </summary>
    public async Task<ErrorOr<FullTransactionResponse>> FindTransactionByReferenceAsync(
        string reference, string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);

            // When several rows share a reference, the one with the latest TxDate wins. The column
            // order must match the ordinals in BuildFullTransactionFromReader and in
            // GetFullTransactionByIdAsync.
            const string sql = @"
                SELECT TOP 1
                        p.AutoIdx,
                        p.AccountLink,
                        p.TxDate,
                        p.Description,
                        p.Reference,
                        p.Debit,
                        p.Credit,
                        p.Tax_Amount,
                        c.Account     AS CustomerCode,
                        c.Name        AS CustomerName,
                        c.Telephone,
                        c.Telephone2,
                        c.EMail,
                        cur.CurrencyCode AS TxCurrencyCode,
                        p.iCurrencyID,
                        p.fForeignDebit,
                        p.fForeignCredit
                FROM    PostAR p
                JOIN    Client c ON c.DCLink = p.AccountLink
                LEFT JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID
                WHERE   p.Reference = @reference
                ORDER BY p.TxDate DESC;";
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@reference", reference);
            using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
            if (!await reader.ReadAsync(ct).ConfigureAwait(false))
                return Error.NotFound("Sage.NotFound", $"No PostAR row with Reference='{reference}'.");
            // The reader is positioned on the first row and still open while it is mapped.
            return BuildFullTransactionFromReader(reader, db.HomeCurrencyCode);
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "FindTransactionByReference failed for {Reference}", reference);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Fetches one PostAR row by its numeric AutoIdx and maps it to a full transaction.
    /// </summary>
    public async Task<ErrorOr<FullTransactionResponse>> GetFullTransactionByIdAsync(
        string transactionId, string? currency, CancellationToken ct)
    {
        try
        {
            var db = _resolver.Resolve(currency);
            // Resolve runs before the parse, so an unmapped currency is reported before a
            // non-numeric id; for example "abc" yields a validation error with a mapped currency.
            if (!long.TryParse(transactionId, out var autoIdx))
                return Error.Validation("Sage.Validation", $"Transaction ID '{transactionId}' is not a numeric Pastel AutoIdx.");

            using var conn = new SqlConnection(db.ReadOnlyConnectionString);
            await conn.OpenAsync(ct).ConfigureAwait(false);

            // Selects the same 17 columns, in the same order, as the reference lookup, so both
            // share one mapper.
            const string sql = @"
                SELECT TOP 1
                        p.AutoIdx,
                        p.AccountLink,
                        p.TxDate,
                        p.Description,
                        p.Reference,
                        p.Debit,
                        p.Credit,
                        p.Tax_Amount,
                        c.Account     AS CustomerCode,
                        c.Name        AS CustomerName,
                        c.Telephone,
                        c.Telephone2,
                        c.EMail,
                        cur.CurrencyCode AS TxCurrencyCode,
                        p.iCurrencyID,
                        p.fForeignDebit,
                        p.fForeignCredit
                FROM    PostAR p
                JOIN    Client c ON c.DCLink = p.AccountLink
                LEFT JOIN Currency cur ON cur.CurrencyLink = p.iCurrencyID
                WHERE   p.AutoIdx = @id;";
            using var cmd = NewCommand(sql, conn);
            cmd.Parameters.AddWithValue("@id", autoIdx);
            using var reader = await cmd.ExecuteReaderAsync(ct).ConfigureAwait(false);
            if (!await reader.ReadAsync(ct).ConfigureAwait(false))
                return Error.NotFound("Sage.NotFound", $"No PostAR row with AutoIdx={autoIdx}.");
            // Uses the same mapping as the reference lookup, with the home code as the fallback
            // currency.
            return BuildFullTransactionFromReader(reader, db.HomeCurrencyCode);
        }
        catch (CurrencyNotMappedException cex)
        {
            return Error.Validation("Sage.Validation", cex.Message);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "GetFullTransactionById failed for {TxId}", transactionId);
            return Error.Failure("Sage.SdkError", ex.Message);
        }
    }

    /// <summary>
    /// Maps a row of the 17-column transaction query. Ordinal 14 (iCurrencyID) chooses foreign or
    /// home amounts, and ordinal 13 gives the currency code.
    /// </summary>
    private static FullTransactionResponse BuildFullTransactionFromReader(SqlDataReader reader, string homeCurrencyCode)
    {
        // The row's own currency link decides, not the requested currency: any non-zero, non-NULL
        // link reads the foreign debit and credit.
        var isForeign = !reader.IsDBNull(14) && Convert.ToInt32(reader.GetValue(14)) != 0;
        // A row whose currency link finds no Currency row also reports the home code.
        var txCurrency = reader.IsDBNull(13) ? homeCurrencyCode : reader.GetString(13);
        var debit = SafeDecimal(reader, isForeign ? 15 : 5);
        var credit = SafeDecimal(reader, isForeign ? 16 : 6);
        // Tax is always read from Tax_Amount, even when the amounts are foreign.
        var tax = SafeDecimal(reader, 7);
        // A positive credit wins over the debit. A receipt with credit 230 and tax 30 gives a line
        // amount of 200, VAT 30 and a rate of 15.00.
        var amount = credit > 0m ? credit : debit;
        // A NULL TxDate is stamped with the current UTC time; otherwise the stored date is
        // relabelled as UTC without conversion.
        var txDate = reader.IsDBNull(2) ? DateTime.UtcNow : reader.GetDateTime(2);
        return new FullTransactionResponse
        {
            ReceiptInfo = new ReceiptInfo
            {
                TransactionId = Convert.ToInt64(reader.GetValue(0)).ToString(),
                TotalAmount = amount,
                TotalVatAmount = tax,
                Currency = txCurrency,
                TransactionDate = new DateTimeOffset(DateTime.SpecifyKind(txDate, DateTimeKind.Utc), TimeSpan.Zero),
                PaymentMethod = "Card",
                ReceiptReference = SafeString(reader, 4),
                Description = SafeString(reader, 3),
            },
            Customer = new CustomerInfo
            {
                AccountNumber = SafeString(reader, 8),
                Name = SafeString(reader, 9),
                Address = new AddressInfo(),
                Contact = new ContactInfo
                {
                    Phone = SafeString(reader, 10),
                    Mobile = SafeString(reader, 11),
                    Email = SafeString(reader, 12),
                },
            },
            LineItems = new List<TransactionLineItem>
            {
                new()
                {
                    // Exactly one line with a fixed service type of "AR". The rate is derived the
                    // same way as in the invoice-line fallback and is 0 when tax is 0 or equals
                    // the amount.
                    ServiceType = "AR",
                    Description = SafeString(reader, 3),
                    Amount = amount - tax,
                    VatAmount = tax,
                    TaxRate = amount - tax != 0m && tax != 0m ? Math.Round(tax / (amount - tax) * 100m, 2) : 0m,
                    LineNumber = 1,
                },
            },
            TaxInfo = new TaxInfo
            {
                TotalVatAmount = tax,
                VatByRates = new List<VatByRate>(),
                VatByCategories = new List<VatByCategory>(),
            },
        };
    }

    /// <summary>
    /// Serialises an anonymous object with the default System.Text.Json options, so the property
    /// names appear exactly as written here. The date is split into separate year, month and day
    /// numbers.
    /// </summary>
    private static string BuildStatementJson(
        string customerName, decimal outstanding, decimal currentCharges,
        string currencyCode, int erpPeriod, DateTime statementDate) =>
        System.Text.Json.JsonSerializer.Serialize(new
        {
            customerName,
            outstanding,
            currentCharges,
            statement = new
            {
                currency = currencyCode,
                erpPeriod,
                statementDate = new { year = statementDate.Year, month = statementDate.Month, day = statementDate.Day },
            },
        });

    /// <summary>
    /// A NULL column becomes an empty string; any other value is converted with ToString.
    /// </summary>
    private static string SafeString(SqlDataReader reader, int ordinal) =>
        reader.IsDBNull(ordinal) ? string.Empty : reader.GetValue(ordinal)?.ToString() ?? string.Empty;

    /// <summary>
    /// NULL reads as 0, and Convert.ToDecimal accepts the numeric column types the queries return,
    /// such as int, bigint, float and decimal.
    /// </summary>
    private static decimal SafeDecimal(SqlDataReader reader, int ordinal) =>
        reader.IsDBNull(ordinal) ? 0m : Convert.ToDecimal(reader.GetValue(ordinal));

    /// <summary>
    /// Keeps NULL apart from 0, for callers where a missing value must not count as zero, such as
    /// the fallback tax check and line quantities.
    /// </summary>
    private static decimal? SafeNullableDecimal(SqlDataReader reader, int ordinal) =>
        reader.IsDBNull(ordinal) ? null : Convert.ToDecimal(reader.GetValue(ordinal));
}
