using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Allocation;
using ErrorOr;

namespace Telvonex.SagePastel.Bridge.Host.Sql;

/// <summary>
/// Reads statement / debtor / transaction data from a Sage SyreTra company's SQL
/// Server database. Per-call <c>currency</c> selects the database
/// (<c>USD</c> / <c>ZIG</c>) via <see cref="SqlConnectionFactory"/>.
/// </summary>
public interface IEvolutionSqlReader
{
    /// <summary>
    /// Issues a periodic customer statement for one debtor account: opening balance,
    /// every transaction in the period, closing balance, and up to two ageing bands per
    /// the standard Pastel statement contract.
    /// </summary>
    /// <param name="accountNumber">Debtor account code, e.g. "ACC001".</param>
    /// <param name="periodYear">Statement year.</param>
    /// <param name="periodMonth">Statement month (1–12).</param>
    /// <param name="currency">Currency tag — "USD" or "ZIG". Picks the company database.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>Composed statement, or an Error on validation / SQL failure.</returns>
    Task<ErrorOr<StatementResponse>> GenerateStatementAsync(string accountNumber, int periodYear, int periodMonth, string currency, CancellationToken ct);

    /// <summary>
    /// Lists periodic customer statement headers (the Pastel ASPNET_Statements view) with optional filters, paging, and ordering.
    /// </summary>
    /// <param name="filter">Query filter.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>A paged list of statement headers, or an error.</returns>
    Task<ErrorOr<StatementsResponse>> GetStatementsAsync(StatementsQueryRequest filter, CancellationToken ct);

    /// <summary>
    /// Lists per-debtor outstanding balances (the Pastel ASPNET_DebtorsStatements view).
    /// </summary>
    /// <param name="filter">Query filter.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>A paged list of debtor balances, or an error.</returns>
    Task<ErrorOr<DebtorBalancesResponse>> GetDebtorBalancesAsync(DebtorBalancesQueryRequest filter, CancellationToken ct);

    /// <summary>
    /// Lists billing periods (year/month) returned by the Pastel <c>usp_ReportListPeriods</c> sproc.
    /// </summary>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>The billing periods, or an error.</returns>
    Task<ErrorOr<BillingPeriod[]>> GetBillingPeriodsAsync(string currency, CancellationToken ct);

    /// <summary>
    /// Returns the most recent billing period, or <c>Error.NotFound</c> when the sproc returns no rows.
    /// </summary>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>The latest billing period, or an error.</returns>
    Task<ErrorOr<BillingPeriod>> GetLatestBillingPeriodAsync(string currency, CancellationToken ct);

    /// <summary>
    /// Finds a debtor transaction by its user-facing reference (DORBENIX_Transactions.Reference).
    /// </summary>
    /// <param name="reference">The transaction reference / INVOICE_REF.</param>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>The transaction header + invoice lines, or <c>Error.NotFound</c>.</returns>
    Task<ErrorOr<FullTransactionResponse>> FindTransactionByReferenceAsync(string reference, string currency, CancellationToken ct);

    /// <summary>
    /// Fetches a debtor transaction with its invoice lines, returning <c>Error.NotFound</c> when missing.
    /// </summary>
    /// <param name="transactionId">Integer-formatted DORBENIX_Transactions.ID.</param>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>Transaction header + invoice lines or <c>Error.NotFound</c>.</returns>
    Task<ErrorOr<FullTransactionResponse>> GetFullTransactionByIdAsync(string transactionId, string currency, CancellationToken ct);

    /// <summary>
    /// Reads the schema version from the install-time meta table <c>DORBENIX_TelvonexBridgeMeta</c> for the given currency's database.
    /// Returns 0 when the table doesn't exist (pre-install state).
    /// </summary>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>The integer schema version, or <c>0</c> when no meta row exists.</returns>
    Task<ErrorOr<int>> GetSchemaVersionAsync(string currency, CancellationToken ct);

    /// <summary>
    /// Returns the open Invoice / Debit Note / Credit Note transactions for one debtor, with remaining balance &gt; 0.005.
    /// Backing query for <c>vendor.sagepastel.openItems</c>.
    /// </summary>
    Task<ErrorOr<IReadOnlyList<OpenItem>>> GetOpenItemsAsync(string accountNumber, string currency, CancellationToken ct);

    /// <summary>
    /// Returns the InvoiceDetails lines for one source transaction (the audit trail).
    /// Used by <see cref="Rules.IAllocationRule.ResolveReceiptLines"/> for MatchedInvoice
    /// candidates and to check <c>IsDeposit</c> / <c>DepName</c>.
    /// </summary>
    Task<ErrorOr<IReadOnlyList<SourceInvoiceLine>>> GetInvoiceLinesAsync(long transactionId, string currency, CancellationToken ct);

    /// <summary>
    /// Resolves <c>DORBENIX_Currencies.ID</c> from the debtor's <c>CurrencyLink</c>.
    /// Returns the currency code (e.g. "USD", "ZiG") or NotFound.
    /// </summary>
    Task<ErrorOr<string>> GetCurrencyCodeAsync(int currencyLink, string currency, CancellationToken ct);

    /// <summary>
    /// Walks the source debtor's ordered transaction list with running balance. Used by
    /// <see cref="Rules.IAllocationRule.FindCandidateSources"/>.
    /// </summary>
    Task<ErrorOr<AccountLedger>> GetAccountLedgerAsync(string accountNumber, string currency, CancellationToken ct);

    /// <summary>
    /// Returns true iff <c>DORBENIX_Debtors.StatementType</c> for the account is 1 (Balance
    /// Forward). Used by <see cref="Rules.AllAccountsRule"/> Branch 1 to short-circuit
    /// when the source has cleared.
    /// </summary>
    Task<ErrorOr<bool>> IsBalanceForwardAsync(string accountNumber, string currency, CancellationToken ct);

    /// <summary>
    /// Lists debtor accounts (the Pastel ASPNET_Debtors view) with optional filters, paging, and ordering.
    /// </summary>
    /// <param name="filter">Query filter.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>A paged list of debtor account summaries, or an error.</returns>
    Task<ErrorOr<DebtorsResponse>> GetDebtorsAsync(DebtorsQueryRequest filter, CancellationToken ct);

    /// <summary>
    /// Returns the debtor billing-code lookup table for one currency's database. Used by the
    /// centre and debtors projections to pivot raw payload to human labels.
    /// </summary>
    /// <param name="currency">USD or ZIG.</param>
    /// <param name="ct">Cancellation token.</param>
    Task<ErrorOr<IReadOnlyList<BillingCodeEntry>>> GetBillingCodesAsync(string currency, CancellationToken ct);

    /// <summary>
    /// Change-feed read: debtor accounts (within a currency database) that have a
    /// modified debtor record over one billing period.
    /// </summary>
    Task<ErrorOr<ChangedAccountsResponse>> GetChangedAccountsAsync(ChangedAccountsQueryRequest filter, CancellationToken ct);
}
