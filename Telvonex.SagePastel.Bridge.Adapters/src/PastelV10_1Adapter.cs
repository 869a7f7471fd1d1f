/*
 * Posts customer receipts and GL settlement journals through the SyreTra SDK, and reads
 * transactions back through an SQL gateway and a store of fiscal snapshots. Every public
 * Task-returning member runs through the shared SdkSerializer, and most of them catch throws and
 * return them as ErrorOr failures. A receipt first goes through ResolveReceiptAsync, which fills a
 * ReceiptResolution for both the dry run and CreateTransactionImpl. The dry run then checks the
 * debit leg and stops. The real post writes the receipt and its allocations in one SDK transaction
 * and then snapshots derived fiscal lines. Reads try the snapshot first, then the SQL gateway,
 * searching the default company database and then each mapped currency database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ErrorOr;
using Microsoft.Extensions.Logging;
using Telvonex.SagePastel.Bridge.Adapters.V10_1.Mapping;
using Telvonex.SagePastel.Bridge.Contracts.Models;
using Telvonex.SagePastel.Bridge.Host.Abstractions;
using Telvonex.SagePastel.Bridge.Host.Allocation;
using Telvonex.SagePastel.Bridge.Host.Currency;
using Telvonex.SagePastel.Bridge.Host.Fiscal;
using Telvonex.SagePastel.Bridge.Host.Hosting;
using Telvonex.SagePastel.Bridge.Host.Sdk;
using Telvonex.SagePastel.Bridge.Host.Sql;

namespace Telvonex.SagePastel.Bridge.Adapters.V10_1
{
    /// <summary>
    /// Production IPastelAdapter. Talks to SyreTra v10.1 (build
    /// 10.1.0.35) through the client SDK — SyreTra.DatabaseContext,
    /// CustomerTransaction, GLTransaction — wrapped over the SQL gateway.
    /// Reads that have an SDK call go through the SDK; reads the SDK can't
    /// express go through IEvolutionSqlReader.
    /// </summary>
    public sealed class PastelV10_1Adapter : IPastelAdapter
    {
        /// <summary>
        /// Shared SDK session. EnsureOpen is called before SDK use, and IsHealthy and
        /// EvolutionVersion are read from it. The catches of the health check, the receipt post,
        /// the settlement journal and the settlement leg lookup call MarkDisconnected on it.
        /// </summary>
        private readonly PastelV10_1SessionFactory _session;
        /// <summary>
        /// Every public Task-returning member of this class hands its work to RunAsync on this
        /// serializer, including the async lambdas that mix SQL reads with SDK calls.
        /// </summary>
        private readonly SdkSerializer _serializer;
        /// <summary>
        /// SQL gateway for reads made outside the SDK here: billing codes, ledger type, open items,
        /// currency codes, invoice lines, and transactions by id or by reference.
        /// </summary>
        private readonly IEvolutionSqlReader _sqlReader;
        /// <summary>
        /// Holds serialized FullTransactionResponse JSON. It is written after a receipt posts and
        /// consulted before the SQL gateway by the read paths, looked up either by transaction id
        /// or by payment id.
        /// </summary>
        private readonly IFiscalSnapshotStore _snapshots;
        /// <summary>
        /// Maps a currency to its company database. Default, MappedCurrencies and IsMultiDatabase
        /// decide where reads look and whether transaction ids are qualified with a database.
        /// </summary>
        private readonly ICompanyDatabaseResolver _databases;
        /// <summary>
        /// Its Pastel section supplies counter-posting routing, the cross-currency tender policy,
        /// the currency mode, the settlement transaction code and the on-account tax rate used by
        /// the fiscal deriver.
        /// </summary>
        private readonly BridgeConfig _config;
        private readonly ILogger<PastelV10_1Adapter> _logger;

        /// <summary>
        /// Only stores its dependencies. No session is opened until a method calls EnsureOpen.
        /// </summary>
        public PastelV10_1Adapter(
            PastelV10_1SessionFactory session,
            SdkSerializer serializer,
            IEvolutionSqlReader sqlReader,
            IFiscalSnapshotStore snapshots,
            ICompanyDatabaseResolver databases,
            BridgeConfig config,
            ILogger<PastelV10_1Adapter> logger)
        {
            _session = session;
            _serializer = serializer;
            _sqlReader = sqlReader;
            _snapshots = snapshots;
            _databases = databases;
            _config = config;
            _logger = logger;
        }

        /// <summary>
        /// Fixed text for this adapter, separate from EvolutionVersion, which is read from the open
        /// session.
        /// </summary>
        public string AdapterVersion => "v10.1.0.35";

        /// <summary>
        /// Opens the session if needed and reports its IsHealthy flag. Any throw is logged, marks
        /// the session disconnected, and comes back as an SdkError failure rather than an
        /// exception.
        /// </summary>
        public Task<ErrorOr<bool>> IsHealthyAsync(CancellationToken ct)
        {
            return _serializer.RunAsync(() =>
            {
                try
                {
                    _session.EnsureOpen();
                    return Task.FromResult<ErrorOr<bool>>(_session.IsHealthy);
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Health check failed.");
                    _session.MarkDisconnected();
                    return Task.FromResult<ErrorOr<bool>>(
                        Error.Failure("Sage.SdkError", "Health check failed: " + ex.Message));
                }
            }, ct);
        }

        /// <summary>
        /// Unlike the health check, a throw from EnsureOpen is not caught in this method, so it is
        /// not turned into an ErrorOr failure here.
        /// </summary>
        public Task<string> GetEvolutionVersionAsync(CancellationToken ct)
        {
            return _serializer.RunAsync(() =>
            {
                _session.EnsureOpen();
                return Task.FromResult(_session.EvolutionVersion);
            }, ct);
        }

        public Task<ErrorOr<CreateTransactionResponse>>
            CreateTransactionAsync(
                CreateTransactionRequest request,
                CancellationToken ct)
        {
            // The whole receipt post, including its SQL reads and awaits, is handed to the
            // serializer as one unit of work.
            return _serializer.RunAsync(() => CreateTransactionImpl(request, ct), ct);
        }

        /// <summary>
        /// Returns the table rate for each requested foreign currency against the default
        /// database's home currency. Blank codes, the home currency itself, and any currency
        /// without a usable rate are left out rather than failing the call, so the response can
        /// hold fewer entries than were asked for. A code repeated in the input is looked up and
        /// listed again.
        /// </summary>
        public Task<ErrorOr<CurrencyRatesResponse>> GetCurrencyRatesAsync(
            IReadOnlyList<string> currencyCodes,
            CancellationToken ct)
        {
            return _serializer.RunAsync(() =>
            {
                _session.EnsureOpen();
                // Only the default database's home currency is used, whatever databases are
                // mapped. A null home code becomes empty, so no trimmed non-blank code matches it
                // and each such code is looked up.
                string home = _databases.Default.HomeCurrencyCode?.Trim() ?? string.Empty;
                List<CurrencyRateEntry> entries = new List<CurrencyRateEntry>();

                foreach (string code in currencyCodes)
                {
                    if (string.IsNullOrWhiteSpace(code))
                    {
                        continue;
                    }

                    string ccy = code.Trim();

                    // The home currency has no rate row — it trades at 1.0.
                    if (string.Equals(ccy, home, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // Rates are taken for the current local date. Example: asked for " usd ", ""
                    // and the home code, only "usd" is looked up, and it is listed under that
                    // trimmed spelling with its original case.
                    ErrorOr<SageRateSelection> rateResult = ResolveTableRate(ccy, DateTimeOffset.Now);
                    if (rateResult.IsError)
                    {
                        _logger.LogInformation(
                            "No publishable rate for {Currency}: {Reason}",
                            ccy,
                            rateResult.FirstError.Description);
                        continue;
                    }

                    entries.Add(new CurrencyRateEntry
                    {
                        CurrencyCode = ccy,
                        Rate = rateResult.Value.Rate,
                        RateDate = rateResult.Value.RateDate,
                    });
                }

                // BaseCurrency echoes the trimmed home code, which is empty when none is set.
                return Task.FromResult<ErrorOr<CurrencyRatesResponse>>(
                    new CurrencyRatesResponse { BaseCurrency = home, Rates = entries.ToArray() });
            }, ct);
        }

        public Task<ErrorOr<DryRunResponse>> DryRunAsync(
            DryRunRequest request,
            CancellationToken ct)
        {
            // Runs the same resolution as a real post, plus a debit-leg check, and returns the
            // trace of steps instead of posting. It is serialized like the other SDK work.
            return _serializer.RunAsync(() => DryRunImpl(request, ct), ct);
        }

        private async Task<ErrorOr<DryRunResponse>> DryRunImpl(
            DryRunRequest request,
            CancellationToken ct)
        {
            // Builds a full request from the few fields a dry run carries. A blank currency falls
            // back to the default database's home currency, and a missing date falls back to the
            // current time. The fixed DRY-RUN values fill the payment and transaction ids that the
            // resolution's logs and references read.
            CreateTransactionRequest probe =
                new CreateTransactionRequest
                {
                    AccountNumber = request.AccountNumber,
                    Amount = request.Amount,
                    Currency = string.IsNullOrWhiteSpace(request.Currency)
                        ? _databases.Default.HomeCurrencyCode
                        : request.Currency,
                    TransactionDate = request.TransactionDate ?? DateTimeOffset.Now,
                    UnipayPaymentId = "DRY-RUN",
                    TransactionId = "DRY-RUN",
                    Description = "Dry run — not posted",
                };

            ReceiptResolution resolution = new ReceiptResolution();
            // Null while every check has passed. The first failure sets it, and wouldPost is
            // derived from it.
            string failureReason = null;

            try
            {
                // A refusal comes back as an error and is recorded as a failed "refused" step. A
                // throw from the SDK or the SQL reader is recorded as "sdk-error" with the whole
                // inner-exception chain from Describe. Either way the method goes on to build a
                // response rather than failing.
                ErrorOr<bool> prepared = await ResolveReceiptAsync(probe, resolution, ct)
                    .ConfigureAwait(true);
                if (prepared.IsError)
                {
                    failureReason = prepared.FirstError.Description;
                    resolution.Step("refused", false, failureReason);
                }
            }
            catch (Exception ex)
            {
                failureReason = Describe(ex);
                resolution.Step("sdk-error", false, failureReason);
                _logger.LogWarning(ex, "Dry run for account {Account} threw", request.AccountNumber);
            }

            // Starts from the resolution outcome and can still be cleared by the debit-leg check
            // below.
            bool wouldPost = failureReason == null;

            if (wouldPost)
            {
                // Reached only after ResolveReceiptAsync succeeded, so Route is set. The clearing
                // code may be null or empty, in which case LookupGlAccount returns null without an
                // SDK call.
                string clearingCode = resolution.Route.ClearingGlAccountCode;
                SyreTra.GLAccount clearing = null;
                try
                {
                    // The session is reopened with the probe currency before the GL lookup, as the
                    // real post does after the resolution's SQL reads. A throw here or from the
                    // lookup is recorded as "sdk-error" and clears wouldPost.
                    _session.EnsureOpen(probe.Currency);
                    clearing = LookupGlAccount(clearingCode);
                }
                catch (Exception ex)
                {
                    wouldPost = false;
                    failureReason = Describe(ex);
                    resolution.Step("sdk-error", false, failureReason);
                    _logger.LogWarning(ex, "Dry run for account {Account} threw resolving the debit leg",
                        request.AccountNumber);
                }

                if (wouldPost)
                {
                    // Three outcomes for the debit leg. A configured clearing code that does not
                    // resolve refuses the dry run. One that resolves is reported with the route's
                    // source. With no clearing code, the step reports that the transaction code's
                    // own accounts apply.
                    if (!string.IsNullOrEmpty(clearingCode) && clearing == null)
                    {
                        wouldPost = false;
                        failureReason = "Clearing GL account '" + clearingCode +
                                        "' does not resolve in this company database.";
                        resolution.Step("debit-leg", false, failureReason);
                    }
                    else if (clearing != null)
                    {
                        resolution.Step("debit-leg", true,
                            clearingCode + " (clearing account, " + resolution.Route.Source + ")");
                    }
                    else
                    {
                        resolution.Step("debit-leg", true,
                            "from transaction code '" + resolution.Route.TransactionCode +
                            "' — no clearing override configured");
                    }
                }
            }

            // Verify only — the key property of a dry run. Nothing below this
            // point may ever reach GLTransaction.Post().
            return new DryRunResponse
            {
                WouldPost = wouldPost,
                Posted = false,
                Steps = resolution.Steps.ToArray(),
                FailureReason = failureReason,
                CompanyDatabase = resolution.Database?.CompanyDatabase
                    ?? _databases.Default.CompanyDatabase,
                EvolutionVersion = _session.EvolutionVersion,
            };
        }

        /// <summary>Resolves a receipt request to what it would post — everything
        /// CreateTransactionImpl needs to write it. Shared by the real post and the
        /// dry run, and runs no GL statement, so it is safe to call for either.</summary>
        private sealed class ReceiptResolution
        {
            /// <summary>
            /// Database, Customer, TransactionCode and the currency, amount, decision, plan and
            /// rate-date fields are filled only after every check has passed. After a refusal they
            /// keep their defaults, which is why the dry run falls back to the default database
            /// name.
            /// </summary>
            public ResolvedDatabase Database;
            /// <summary>
            /// Set as soon as counter-posting routing runs, before its refusal check, so even a
            /// refused route is on the resolution.
            /// </summary>
            public BridgeConfig.ReceiptRoute Route;
            public SyreTra.Customer Customer;
            public SyreTra.TransactionCode TransactionCode;
            /// <summary>
            /// Empty rather than null defaults, so step text and callers can read them even when
            /// resolution stopped early.
            /// </summary>
            public string CustomerCurrency = string.Empty;
            /// <summary>
            /// Holds the settlement currency chosen in ResolveReceiptAsync: the request currency
            /// unless the tender was converted, in which case it is the comparison currency.
            /// </summary>
            public string EffectiveCurrency = string.Empty;
            /// <summary>What the settlement leg books — equal to the request amount
            /// unless the payer's currency was converted in.</summary>
            public decimal BookingAmount;
            /// <summary>
            /// True only when a mismatched tender was converted at table rates. It then skips the
            /// payer-rate warning, is passed to matching, and makes the snapshot record the booked
            /// amount and currency.
            /// </summary>
            public bool TenderConverted;
            public MultiCurrencyResolver.Decision Decision;
            /// <summary>
            /// Starts as an empty plan, so readers never see null when matching did not run.
            /// </summary>
            public AllocationPlan Plan = new AllocationPlan();
            /// <summary>
            /// Ordered trace of the checks made, returned as the dry run's Steps. The real post
            /// builds it as well but does not return it.
            /// </summary>
            public readonly List<DryRunStep> Steps = new List<DryRunStep>();
            /// <summary>
            /// Date of the table rate used for the settlement currency. It is null when the
            /// settlement currency is the home currency.
            /// </summary>
            public DateTime? PostingRateDate;

            public void Step(string name, bool ok, string detail)
            {
                Steps.Add(new DryRunStep { Name = name, Ok = ok, Detail = detail });
            }
        }

        /// <summary>
        /// Runs the checks in a fixed order: company database, customer, routing and transaction
        /// code, comparison currency, optional cross-currency conversion, table rate for the
        /// settlement currency, currency decision, then open-item matching. The first failure
        /// returns its error and stops the sequence. Only on success is the resolution filled and
        /// true returned. Throws from the SDK or the gateway are not caught here and reach the
        /// caller's catch.
        /// </summary>
        private async Task<ErrorOr<bool>> ResolveReceiptAsync(
            CreateTransactionRequest request,
            ReceiptResolution resolution,
            CancellationToken ct)
        {
            ResolvedDatabase database;
            try
            {
                // An unmapped currency becomes a validation error instead of a throw, so it
                // reaches the caller as a refusal.
                database = _databases.Resolve(request.Currency);
            }
            catch (CurrencyNotMappedException ex)
            {
                return Error.Validation("Sage.Validation", ex.Message);
            }

            // Called only after the currency has mapped to a database, so the SDK lookups below
            // run after EnsureOpen has been given the request currency.
            _session.EnsureOpen(request.Currency);

            // --- Customer, straight from the SDK ---
            SyreTra.Customer customer = SyreTra.Customer.GetByCode(request.AccountNumber);
            // An unknown account is NotFound, and the message names the resolved company database.
            if (customer == null)
            {
                return Error.NotFound(
                    "Sage.NotFound",
                    "Customer account '" + request.AccountNumber + "' does not exist in Pastel (company database '" +
                    database.CompanyDatabase + "').");
            }

            // The active billing codes are read only for a request that is not a receipt.
            IReadOnlyList<string> activeCodes = Array.Empty<string>();
            // For a receipt the list stays empty and no SQL read is made. Otherwise the codes the
            // gateway returns for the request currency are handed to routing, and a failed read
            // refuses the request.
            if (!CounterPosting.IsReceipt(request))
            {
                ErrorOr<IReadOnlyList<BillingCodeEntry>> codes =
                    await _sqlReader.GetBillingCodesAsync(request.Currency, ct).ConfigureAwait(true);
                if (codes.IsError)
                {
                    return codes.Errors;
                }

                activeCodes = System.Linq.Enumerable.ToList(
                    System.Linq.Enumerable.Select(codes.Value, c => c.Code));
            }

            // CounterPosting.Resolve yields the transaction code, fund, clearing account and
            // source for this request, or a refusal.
            BridgeConfig.ReceiptRoute route = CounterPosting.Resolve(
                _config.Pastel,
                request,
                activeCodes);
            resolution.Route = route;
            if (route.IsRefused)
            {
                return Error.Validation("Sage.Validation", route.Refusal);
            }

            // The code is looked up in the Accounts Receivable module only. The same code defined
            // only in another module still refuses the receipt.
            SyreTra.TransactionCode txCode = SyreTra.TransactionCode.GetByCode(
                route.TransactionCode,
                SyreTra.Module.AR);
            if (txCode == null)
            {
                return Error.Validation(
                    "Sage.Validation",
                    "Receipt transaction code '" + route.TransactionCode + "' (" + route.Source +
                    ") does not exist in Evolution (Accounts Receivable). Create it (credit AR, contra = Unipay clearing GL) or fix the code in bridge-config.json.");
            }

            // --- Multi-currency: resolve the comparison currency.
            // Request > Customer.Currency (iCurrencyID -> Currency table) > home currency. ---
            ErrorOr<string> customerRead = string.IsNullOrWhiteSpace(request.CustomerCurrency)
                ? await ResolveCustomerCurrencyAsync(customer, request.Currency, database.HomeCurrencyCode, ct)
                : request.CustomerCurrency;
            // A currency supplied on the request wins over the customer record. Only when it is
            // blank is the customer's iCurrencyID read, and a failed read refuses the receipt.
            if (customerRead.IsError)
            {
                return customerRead.Errors;
            }

            string customerCcy = customerRead.Value;

            // Example: a customer with no assigned currency gets the home code from
            // ResolveCustomerCurrencyAsync. effectiveCurrency then equals home, and a
            // home-currency tender needs no conversion.
            string effectiveCurrency = string.IsNullOrWhiteSpace(customerCcy)
                ? (database.HomeCurrencyCode?.Trim() ?? string.Empty)
                : customerCcy.Trim();

            // What is actually booked on the settlement leg. Equal to the request
            // amount unless the payer tendered another currency and the policy
            // converts it here.
            decimal bookingAmount = request.Amount;
            // Becomes true only inside the conversion branch below.
            bool tenderConverted = false;

            // Which currency's ledger the money is paid into. Normally the request
            // currency; under cross-currency tender it becomes the comparison currency,
            // and every decision downstream — matching, the FX leg — follows it.
            string settlementCurrency;

            // Conversion applies only when the tender currency differs from the comparison
            // currency and the policy is ConvertAtTableRate. With any other policy, a
            // mismatched tender is booked as tendered.
            if (!string.Equals(request.Currency?.Trim(), effectiveCurrency, StringComparison.OrdinalIgnoreCase)
                && _config.Pastel.CrossCurrencyTender == CrossCurrencyTenderPolicy.ConvertAtTableRate)
            {
                // Rates are fetched only for the sides that are not the home currency; a home side
                // is passed as a null rate. Example: a tender in the home currency for a
                // foreign-currency customer leaves tenderRate null and reads targetRate from the
                // table. Tender and customer both in foreign currencies read both. A missing rate
                // on either side refuses the receipt.
                SageRateSelection tenderRate = null;
                if (!string.Equals(request.Currency?.Trim(), database.HomeCurrencyCode?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    ErrorOr<SageRateSelection> conversion = ResolveTableRate(request.Currency, request.TransactionDate);
                    if (conversion.IsError)
                    {
                        return conversion.Errors;
                    }

                    tenderRate = conversion.Value;
                }

                SageRateSelection targetRate = null;
                if (!string.Equals(effectiveCurrency, database.HomeCurrencyCode?.Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    ErrorOr<SageRateSelection> targetConversion = ResolveTableRate(effectiveCurrency, request.TransactionDate);
                    if (targetConversion.IsError)
                    {
                        return targetConversion.Errors;
                    }

                    targetRate = targetConversion.Value;
                }

                // Returns the amount to book in the comparison currency plus a summary for the
                // log, or an error that refuses the receipt.
                ErrorOr<CrossCurrencyBooking> booked = CrossCurrencyTender.Convert(
                    request.Amount,
                    request.Currency,
                    effectiveCurrency,
                    database.HomeCurrencyCode,
                    tenderRate?.Rate,
                    targetRate?.Rate);
                if (booked.IsError)
                {
                    return booked.Errors;
                }

                // From here the rate lookup, currency decision, matching and booking use the
                // comparison currency and the converted amount. request.Amount stays as tendered
                // and is still what the snapshot's TotalAmount records.
                bookingAmount = booked.Value.BookedAmount;
                tenderConverted = true;
                _logger.LogInformation("{Summary}", booked.Value.Summary);
                settlementCurrency = effectiveCurrency;
            }
            else
            {
                // tenderConverted is still false on this path, so settlement is in the request
                // currency. That is the case both when tender and comparison currency agree and
                // when the policy books a mismatched tender as tendered.
                settlementCurrency = tenderConverted ? effectiveCurrency : request.Currency;
            }

            // Both stay null for a home-currency settlement. A foreign settlement currency reads
            // the table rate for the transaction date and keeps the date of that rate for the
            // snapshot.
            decimal? exchangeRate = null;
            DateTime? postingRateDate = null;
            if (!string.Equals(
                settlementCurrency?.Trim(),
                database.HomeCurrencyCode?.Trim(),
                StringComparison.OrdinalIgnoreCase))
            {
                ErrorOr<SageRateSelection> rateResult = ResolveTableRate(
                    settlementCurrency,
                    request.TransactionDate);
                if (rateResult.IsError)
                {
                    return rateResult.Errors;
                }

                exchangeRate = rateResult.Value.Rate;
                postingRateDate = rateResult.Value.RateDate;
                if (!tenderConverted && request.ExchangeRate != null && request.ExchangeRate != exchangeRate)
                {
                    // The table is authoritative: a payer (or a Unipay config) that
                    // supplies its own rate must not be able to drift the books off
                    // the table, so the table always wins but the discrepancy is
                    // logged so it can be chased.
                    _logger.LogWarning(
                        "Receipt {PaymentId}: payer-supplied exchange rate {Supplied} differs from the council's table rate {Table} ({RateDate:yyyy-MM-dd}); posting at the table rate.",
                        request.UnipayPaymentId,
                        request.ExchangeRate,
                        exchangeRate,
                        postingRateDate);
                }
            }

            // --- Multi-currency resolution: multi-currency mode decides the
            // booked amount (customer-currency leg amount) + the FX leg. ---
            ErrorOr<MultiCurrencyResolver.Decision> decisionResult = MultiCurrencyResolver.Resolve(
                bookingAmount,
                settlementCurrency,
                customerCcy,
                database.HomeCurrencyCode,
                exchangeRate,
                _config.Pastel.CurrencyMode);
            // The Decision carries the home or foreign amounts that ApplyReceiptAmount writes, the
            // flags and currency matching uses, and the foreign fields of the snapshot. Its error
            // refuses the receipt.
            if (decisionResult.IsError)
            {
                return decisionResult.Errors;
            }

            MultiCurrencyResolver.Decision decision = decisionResult.Value;
            _logger.LogInformation(
                "Multi-currency receipt decision: {Summary}",
                decision.Summary);

            // --- Open-item matching: route through ReceiptMatching. ---
            AllocationPlan plan = new AllocationPlan { Residual = bookingAmount };

            // Computed once and passed down: a pre-fiscalised receipt decides whether
            // the ledger type needs to be read at all.
            bool preFiscalised = ReceiptReferences.IsPreFiscalised(request);

            // Stays null unless the request is a receipt and ReceiptMatching.NeedsLedgerType asks
            // for it, given the config and whether the receipt was fiscalised upstream. The read
            // is made with the settlement currency.
            bool? balanceForward = null;
            if (CounterPosting.IsReceipt(request)
                && ReceiptMatching.NeedsLedgerType(_config.Pastel, preFiscalised))
            {
                ErrorOr<bool> bfResult =
                    await _sqlReader.IsBalanceForwardAsync(request.AccountNumber, settlementCurrency, ct).ConfigureAwait(true);
                if (bfResult.IsError)
                {
                    return bfResult.Errors;
                }

                balanceForward = bfResult.Value;
            }

            // Non-receipts are never matched. Receipts get the mode that ReceiptMatching.Decide
            // picks from the config, the ledger type and the fiscal state.
            MatchingMode matching = CounterPosting.IsReceipt(request)
                ? ReceiptMatching.Decide(_config.Pastel, balanceForward, preFiscalised)
                : MatchingMode.Unmatched;

            // Open items are read only for a mode that needs them, then planned against the
            // booking amount. The plan's currency is the decision's transaction currency for a
            // foreign receipt and empty otherwise. The caller's allocations and the conversion
            // flag are passed to the planner too.
            if (ReceiptMatching.NeedsOpenItems(matching))
            {
                ErrorOr<IReadOnlyList<OpenItem>> openItemsResult =
                    await _sqlReader.GetOpenItemsAsync(request.AccountNumber, settlementCurrency, ct).ConfigureAwait(true);
                if (openItemsResult.IsError)
                {
                    return openItemsResult.Errors;
                }

                ErrorOr<AllocationPlan> planResult = ReceiptMatching.Plan(
                    matching,
                    bookingAmount,
                    decision.IsForeign ? decision.TransactionCurrency : string.Empty,
                    openItemsResult.Value,
                    request.Allocations,
                    tenderConverted);
                if (planResult.IsError)
                {
                    return planResult.Errors;
                }

                // Replaces the default plan, whose Residual is the whole booking amount with no
                // allocations.
                plan = planResult.Value;
                // Items in another currency are echoed back in SkippedForCurrency and
                // the account will keep showing the balance — surface that so a user
                // can spot it.
                if (plan.SkippedForCurrency.Count > 0)
                {
                    _logger.LogWarning(
                        "Receipt {PaymentId} left {Count} open item(s) unsettled because they are in a different currency than the receipt ({Currency}); the account may still show a balance.",
                        request.UnipayPaymentId,
                        plan.SkippedForCurrency.Count,
                        settlementCurrency);
                }
            }

            // Copied onto the resolution only now, after every check has passed, so a failed
            // resolution leaves these fields at their defaults.
            resolution.Database = database;
            resolution.Customer = customer;
            resolution.TransactionCode = txCode;
            resolution.CustomerCurrency = customerCcy ?? string.Empty;
            resolution.EffectiveCurrency = settlementCurrency ?? string.Empty;
            resolution.BookingAmount = bookingAmount;
            resolution.TenderConverted = tenderConverted;
            resolution.Decision = decision;
            resolution.Plan = plan;
            resolution.PostingRateDate = postingRateDate;

            // These steps are written only on success and describe the resolved state. Failures
            // are recorded as steps by the dry run itself.
            resolution.Step("session", true, "Company database '" + database.CompanyDatabase + "', home " + database.HomeCurrencyCode);
            resolution.Step("customer", true, request.AccountNumber + " resolved (currency '" + customerCcy + "')");
            // Shows only the route's source when no fund is named, otherwise "fund — source".
            resolution.Step("fund", true,
                string.IsNullOrEmpty(resolution.Route.Fund) ? resolution.Route.Source
                    : resolution.Route.Fund + " — " + resolution.Route.Source);
            resolution.Step("transaction-code", true, resolution.Route.TransactionCode + " resolved in Accounts Receivable");
            resolution.Step("currency", true, decision.Summary);
            // The text depends on the mode. Unmatched or None says the money stays on account. Any
            // other mode gives the count, the mode and the residual; for example two allocations
            // with residual 15 read "2 open item(s) matched (mode), residual 15".
            resolution.Step("allocation", true,
                matching is MatchingMode.Unmatched or MatchingMode.None
                    ? "matching is off for this receipt (site mode None or a balance-forward account); it would be left on account"
                    : string.Format("{0} open item(s) matched ({1}), residual {2}",
                        plan.Allocations.Count, matching, plan.Residual));

            return true;
        }

        /// <summary>Posts the resolved receipt as a customer transaction, allocates it
        /// against the planned open items in one Evolution transaction, and snapshots
        /// its fiscal lines.</summary>
        private async Task<ErrorOr<CreateTransactionResponse>> CreateTransactionImpl(
            CreateTransactionRequest request,
            CancellationToken ct)
        {
            // Everything, resolution included, sits inside one try. A refusal comes back as its
            // own error, while any throw is logged, marks the session disconnected and becomes an
            // SdkError failure.
            try
            {
                ReceiptResolution resolution = new ReceiptResolution();
                // A fresh resolution for each request, so the real post runs exactly the checks
                // the dry run reports.
                ErrorOr<bool> resolved = await ResolveReceiptAsync(request, resolution, ct)
                    .ConfigureAwait(true);
                if (resolved.IsError)
                {
                    return resolved.Errors;
                }

                ResolvedDatabase database = resolution.Database;
                SyreTra.Customer customer = resolution.Customer;
                SyreTra.TransactionCode txCode = resolution.TransactionCode;
                MultiCurrencyResolver.Decision decision = resolution.Decision;
                AllocationPlan plan = resolution.Plan;
                string settlementCurrency = resolution.EffectiveCurrency;
                decimal bookingAmount = resolution.BookingAmount;
                bool tenderConverted = resolution.TenderConverted;
                DateTime? postingRateDate = resolution.PostingRateDate;

                // The SQL reads above may have outlived the session; reopen it before posting.
                bool wasHealthy = _session.IsHealthy;
                _session.EnsureOpen(request.Currency);
                // IsHealthy is sampled before EnsureOpen, so a reopen can be logged against the
                // payment.
                if (!wasHealthy)
                {
                    _logger.LogWarning(
                        "Pastel session had lapsed during the SQL reads for payment {PaymentId} and was reopened before posting.",
                        request.UnipayPaymentId);
                }

                // The date is the calendar date of the request's offset. Reference carries the
                // payment id, Reference2 comes from ReceiptReferences.SecondReference, and a blank
                // description gets a default built from the payment id.
                SyreTra.CustomerTransaction receipt = new SyreTra.CustomerTransaction
                {
                    Customer = customer,
                    TransactionCode = txCode,
                    Date = request.TransactionDate.Date,
                    Description = string.IsNullOrEmpty(request.Description)
                        ? "Unipay receipt " + request.UnipayPaymentId
                        : request.Description,
                    Reference = request.UnipayPaymentId,
                    Reference2 = ReceiptReferences.SecondReference(request),
                };
                ApplyReceiptAmount(receipt, decision);

                // Checked before the database transaction begins, so a route with a clearing
                // account is refused without anything being posted.
                if (!string.IsNullOrEmpty(resolution.Route.ClearingGlAccountCode))
                {
                    return Error.Validation(
                        "Sage.Validation",
                        "Clearing GL account '" + resolution.Route.ClearingGlAccountCode + "' (" + resolution.Route.Source +
                        ") cannot be applied to an accounts-receivable receipt: Evolution puts both ledger legs on it and never credits debtors control. Remove it and post through a transaction code whose own debit account is the collection account.");
                }

                // Post, allocations and commit share one SDK transaction. If Post returns false or
                // any allocation step throws, the catch rolls back and rethrows, so the receipt is
                // not left committed without its allocations.
                SyreTra.DatabaseContext.BeginTran();
                try
                {
                    // A false return is turned into an exception so it goes through the same
                    // rollback path as an SDK throw.
                    if (!receipt.Post())
                    {
                        throw new InvalidOperationException(
                            "CustomerTransaction.Post() returned false — Evolution rejected the receipt (check period locks, transaction code setup, and operator permissions).");
                    }

                    // Each planned allocation loads the settled document by its id and links it
                    // with the planned amount, converted from decimal to double for the SDK.
                    foreach (PlannedAllocation allocation in plan.Allocations)
                    {
                        SyreTra.CustomerTransaction settled =
                            new SyreTra.CustomerTransaction(allocation.TransactionId);
                        receipt.Allocations.Add(settled, (double)allocation.Amount);
                    }

                    // Save is skipped when nothing was planned, so the whole receipt is left on
                    // account.
                    if (plan.Allocations.Count > 0)
                    {
                        receipt.Allocations.Save();
                    }

                    SyreTra.DatabaseContext.CommitTran();
                }
                catch
                {
                    // A failed rollback is only logged. The exception that is rethrown is the
                    // original posting error.
                    try
                    {
                        SyreTra.DatabaseContext.RollbackTran();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(
                            ex,
                            "Rollback failed after posting error for {PaymentId}",
                            request.UnipayPaymentId);
                    }

                    throw;
                }

                // Built from the SDK's receipt ID, the resolved database's home currency, and
                // whether the site has several databases. The read paths parse it back with
                // EvolutionTransactionId.TryParse.
                string transactionId = EvolutionTransactionId.Create(
                    receipt.ID,
                    database.HomeCurrencyCode,
                    _databases.IsMultiDatabase);
                _logger.LogInformation(
                    "Posted Pastel receipt {TransactionId} for Unipay payment {PaymentId} (amount={Amount} {Currency}, allocated to {AllocationCount} open items, residual={Residual})",
                    transactionId,
                    request.UnipayPaymentId,
                    request.Amount,
                    request.Currency,
                    plan.Allocations.Count,
                    plan.Residual);

                // Snapshots are derived only for receipts not fiscalised upstream, and only after
                // the commit. SnapshotFiscalLinesAsync catches its own failures, so a snapshot
                // problem never fails the returned result. The booked amount is passed only for a
                // converted tender.
                if (CounterPosting.IsReceipt(request) && !ReceiptReferences.IsPreFiscalised(request))
                {
                    await SnapshotFiscalLinesAsync(
                        request,
                        customer,
                        transactionId,
                        plan,
                        decision,
                        postingRateDate,
                        settlementCurrency,
                        tenderConverted ? bookingAmount : (decimal?)null,
                        ct).ConfigureAwait(true);
                }
                else
                {
                    _logger.LogInformation(
                        "Receipt {TransactionId} was fiscalised by {FiscalisedBy} ({FiscalReference}); no fiscal snapshot derived.",
                        transactionId,
                        request.FiscalisedBy,
                        request.FiscalReference);
                }

                // ErpReference is the payment id, the same value written to the receipt's
                // Reference.
                return new CreateTransactionResponse
                {
                    Success = true,
                    ErpTransactionId = transactionId,
                    ErpReference = request.UnipayPaymentId,
                    IsPosted = true,
                    ProcessedAt = DateTimeOffset.UtcNow,
                };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "CreateTransaction failed for Unipay payment {PaymentId}", request.UnipayPaymentId);
                _session.MarkDisconnected();
                return Error.Failure("Sage.SdkError", "Pastel SDK error: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs a read against the default company database first and, while it
        /// reports NotFound, against every mapped currency database in turn.
        /// </summary>
        private async Task<ErrorOr<T>> ReadFromAnyDatabaseAsync<T>(Func<string, Task<ErrorOr<T>>> read)
        {
            // First try the default database.
            ErrorOr<T> result = await read(null).ConfigureAwait(true);
            // A success or any error other than NotFound from the default database is final, and
            // no mapped database is asked.
            if (!result.IsError || result.FirstError.Type != ErrorType.NotFound)
            {
                return result;
            }

            // Not found in the default: try all mapped currency databases in turn.
            foreach (string mappedCurrency in _databases.MappedCurrencies)
            {
                // The first mapped database that answers with a success or a non-NotFound error
                // decides the result. Example: the default returns NotFound, the first mapped
                // database NotFound, and the second a timeout error; the timeout is returned and
                // later databases are not tried.
                ErrorOr<T> mappedResult = await read(mappedCurrency).ConfigureAwait(true);
                if (mappedResult.IsError)
                {
                    if (mappedResult.FirstError.Type == ErrorType.NotFound)
                    {
                        continue; // Not in this database either; try the next.
                    }
                }

                return mappedResult;
            }

            // Not found anywhere; return the original NotFound.
            return result;
        }

        /// <summary>
        /// Reads a transaction by identity through the SQL gateway, routed to the
        /// database that owns it — not the default.
        ///
        /// On a multi-database site an identity carrying its database is read from
        /// that database only: AutoIdx values repeat across the site's independent
        /// company databases, so asking the default database alone would report
        /// another database's transaction as not found.
        /// </summary>
        private async Task<ErrorOr<FullTransactionResponse>> ReadTransactionByIdAsync(
            string transactionId,
            CancellationToken ct)
        {
            // Ids that do not parse are refused as validation errors before any database is asked.
            if (!EvolutionTransactionId.TryParse(transactionId, out EvolutionTransactionId identity))
            {
                return Error.Validation(
                    "Sage.Validation",
                    "Transaction ID '" + transactionId + "' is not a valid Sage transaction id.");
            }

            // A partitioned id is read only from the database for its currency. The returned
            // receipt's TransactionId is replaced with identity.ToString(), so the caller gets
            // back the qualified form of the id it asked with.
            if (identity.IsPartitioned)
            {
                ErrorOr<FullTransactionResponse> scoped = await _sqlReader
                    .GetFullTransactionByIdAsync(identity.NumericId, identity.Currency, ct)
                    .ConfigureAwait(true);
                return scoped.IsError
                    ? scoped
                    : scoped.Value with { ReceiptInfo = scoped.Value.ReceiptInfo with { TransactionId = identity.ToString() } };
            }

            // An id with no database prefix is tried against each database in turn;
            // a database that does not hold it returns NotFound and the next is tried.
            return await ReadFromAnyDatabaseAsync(
                    currency => _sqlReader.GetFullTransactionByIdAsync(identity.NumericId, currency, ct))
                .ConfigureAwait(true);
        }

        private async Task<ErrorOr<FullTransactionResponse>> FindTransactionByReferenceAcrossDatabasesAsync(
            string reference,
            CancellationToken ct)
        {
            // Try default first.
            ErrorOr<FullTransactionResponse> result = await _sqlReader
                .FindTransactionByReferenceAsync(reference, null, ct)
                .ConfigureAwait(true);
            // A hit in the default database is qualified with the default home currency, and a hit
            // in a mapped database with that mapped currency, so the same receipt keeps the same
            // id whichever way it was found.
            if (!result.IsError)
            {
                return QualifySqlTransaction(result.Value, _databases.Default.HomeCurrencyCode);
            }

            // Any error other than NotFound stops the search and is returned as is. If no database
            // holds the reference, the default database's NotFound is returned.
            if (result.FirstError.Type != ErrorType.NotFound)
            {
                return result;
            }

            // Not found in the default: try all mapped currency databases.
            foreach (string currency in _databases.MappedCurrencies)
            {
                ErrorOr<FullTransactionResponse> mappedResult = await _sqlReader
                    .FindTransactionByReferenceAsync(reference, currency, ct)
                    .ConfigureAwait(true);
                if (!mappedResult.IsError)
                {
                    return QualifySqlTransaction(mappedResult.Value, currency);
                }

                if (mappedResult.FirstError.Type != ErrorType.NotFound)
                {
                    return mappedResult;
                }
            }

            return result;
        }

        /// <summary>Qualify a SQL-gateway receipt id with the database it was found in,
        /// so the id's scope is stable regardless of which link served this read.</summary>
        private FullTransactionResponse QualifySqlTransaction(
            FullTransactionResponse transaction,
            string currency)
        {
            // Single-database sites keep the id as the gateway returned it. Ids that cannot be
            // parsed are also returned unchanged rather than failing the read.
            if (!_databases.IsMultiDatabase)
            {
                return transaction;
            }

            if (!EvolutionTransactionId.TryParse(transaction.ReceiptInfo.TransactionId, out EvolutionTransactionId identity))
            {
                return transaction;
            }

            // The id is rebuilt from its AutoIdx and the currency of the database it was found in,
            // with qualification always on.
            string qualified = EvolutionTransactionId.Create(identity.AutoIdx, currency, true);
            return transaction with { ReceiptInfo = transaction.ReceiptInfo with { TransactionId = qualified } };
        }

        /// <summary>
        /// Makes no SDK post. It returns success with the receipt reference, taken from the fiscal
        /// snapshot when one deserializes and otherwise from a read by id. A read error such as a
        /// bad id or NotFound is returned unchanged.
        /// </summary>
        public Task<ErrorOr<PostTransactionResponse>> PostTransactionAsync(
            string transactionId,
            CancellationToken ct)
        {
            // Runs inside the serialized SDK context.
            return _serializer.RunAsync<ErrorOr<PostTransactionResponse>>(async () =>
            {
                try
                {
                    // The fiscal snapshot is tried first; otherwise the transaction
                    // is read by id to confirm it exists.
                    string json = await _snapshots.TryGetByTransactionIdAsync(transactionId, ct)
                        .ConfigureAwait(true);
                    // A snapshot that fails to deserialize, or that has no reference, falls
                    // through to the read by id.
                    string reference = null;
                    if (json != null)
                    {
                        FullTransactionResponse snap = FiscalSnapshotJson.Deserialize(json);
                        if (snap != null)
                        {
                            reference = snap.ReceiptInfo.ReceiptReference;
                        }
                    }

                    if (reference == null)
                    {
                        ErrorOr<FullTransactionResponse> read = await ReadTransactionByIdAsync(transactionId, ct)
                            .ConfigureAwait(true);
                        if (read.IsError)
                        {
                            return read.Errors;
                        }

                        reference = read.Value.ReceiptInfo.ReceiptReference;
                    }

                    return new PostTransactionResponse
                    {
                        Success = true,
                        PostingReference = reference,
                        PostedAt = DateTimeOffset.UtcNow,
                    };
                }
                catch (Exception ex)
                {
                    // Throws are logged and returned as failures. Unlike the write paths, this
                    // catch does not mark the session disconnected.
                    _logger.LogError(ex, "PostTransaction check failed for {TransactionId}", transactionId);
                    return Error.Failure("Sage.SdkError", "Pastel SDK error: " + ex.Message);
                }
            }, ct);
        }

        /// <summary>
        /// A stored snapshot for the payment id is returned whole. Only when there is none, or it
        /// does not deserialize, is the reference searched through the SQL gateway across the
        /// default and mapped databases.
        /// </summary>
        public Task<ErrorOr<FullTransactionResponse>> FindTransactionByUnipayIdAsync(
            string unipayPaymentId,
            CancellationToken ct)
        {
            // Runs inside the serialized SDK context, together with the SQL gateway
            // lookup below.
            return _serializer.RunAsync<ErrorOr<FullTransactionResponse>>(async () =>
            {
                try
                {
                    string json = await _snapshots.TryGetByUnipayIdAsync(unipayPaymentId, ct).ConfigureAwait(true);
                    if (json != null)
                    {
                        FullTransactionResponse snap = FiscalSnapshotJson.Deserialize(json);
                        if (snap != null)
                        {
                            return snap;
                        }
                    }

                    ErrorOr<FullTransactionResponse> viaSql =
                        await FindTransactionByReferenceAcrossDatabasesAsync(unipayPaymentId, ct).ConfigureAwait(true);
                    if (!viaSql.IsError)
                    {
                        return viaSql.Value;
                    }

                    return viaSql.Errors;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "FindTransactionByUnipayId failed for {PaymentId}", unipayPaymentId);
                    return Error.Failure("Sage.SdkError", "Lookup failed: " + ex.Message);
                }
            }, ct);
        }

        /// <summary>
        /// Same order as the lookup by payment id. A snapshot stored under the transaction id wins,
        /// since it holds the derived fiscal lines and matched rates; otherwise the id is read
        /// through the SQL gateway.
        /// </summary>
        public Task<ErrorOr<FullTransactionResponse>> GetFullTransactionAsync(
            string transactionId,
            CancellationToken ct)
        {
            // Runs inside the serialized SDK context, together with the read by id below.
            return _serializer.RunAsync<ErrorOr<FullTransactionResponse>>(async () =>
            {
                try
                {
                    string json = await _snapshots.TryGetByTransactionIdAsync(transactionId, ct).ConfigureAwait(true);
                    if (json != null)
                    {
                        FullTransactionResponse snap = FiscalSnapshotJson.Deserialize(json);
                        if (snap != null)
                        {
                            return snap;
                        }
                    }

                    ErrorOr<FullTransactionResponse> viaSql = await ReadTransactionByIdAsync(transactionId, ct)
                        .ConfigureAwait(true);
                    if (!viaSql.IsError)
                    {
                        return viaSql.Value;
                    }

                    return viaSql.Errors;
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "GetFullTransaction failed for {TxId}", transactionId);
                    return Error.Failure("Sage.SdkError", "Read failed: " + ex.Message);
                }
            }, ct);
        }

        // --- Multi-currency helpers ---

        /// <summary>
        /// Resolves the customer's own currency from its iCurrencyID through the SQL
        /// gateway; the home currency when none is assigned. A code that cannot be read is
        /// returned as the error, so the receipt is refused rather than booked in home currency.
        /// </summary>
        private async Task<ErrorOr<string>> ResolveCustomerCurrencyAsync(
            SyreTra.Customer customer,
            string requestCurrency,
            string homeCurrency,
            CancellationToken ct)
        {
            // CurrencyID carries the account's iCurrencyID; 0 means no currency is assigned.
            int idCurrency = customer.CurrencyID;
            if (idCurrency == 0)
            {
                // No assigned currency: the customer transacts in the home currency.
                return homeCurrency;
            }

            // A non-zero id is looked up with the request currency passed to the gateway. Whatever
            // that returns, code or error, is handed back unchanged.
            return await _sqlReader
                .GetCurrencyCodeAsync(idCurrency, requestCurrency, ct)
                .ConfigureAwait(true);
        }

        /// <summary>
        /// Resolves one currency rate from Evolution's exchange-rate table for the
        /// transaction's date. Both the buying and the selling rate are handed to
        /// SageExchangeRates.Choose, which selects the one that applies.
        /// A currency that is not defined, or has no rate for the date, is refused.
        /// </summary>
        private ErrorOr<SageRateSelection> ResolveTableRate(string currencyCode, DateTimeOffset transactionDate)
        {
            // The code is trimmed, with null becoming empty. The date is the calendar date of the
            // offset as given, not converted to UTC or local time.
            string normalisedCode = currencyCode?.Trim() ?? string.Empty;
            DateTime rateDate = transactionDate.Date;

            SyreTra.Currency currencyObj;
            try
            {
                // Constructing the currency by its code is the existence check. Any throw is
                // reported as a currency not defined in this company.
                currencyObj = new SyreTra.Currency(normalisedCode);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(
                    ex,
                    "Currency '{Currency}' could not be loaded from Evolution.",
                    normalisedCode);
                return Error.Validation(
                    "Sage.Validation",
                    "Currency '" + normalisedCode + "' is not defined in this Evolution company, so a receipt tendered in it cannot be posted. Define the currency (and its rates) in Evolution first.");
            }

            SyreTra.ExchangeRate rate;
            try
            {
                // The rate is indexed by the calendar date of the transaction offset. A throw, a
                // null, and no stored rate on or before the date all become the same MissingRate
                // error (the indexer answers that last case with a new 1.0 entry).
                rate = currencyObj.Rates[rateDate];
            }
            catch (Exception ex)
            {
                _logger.LogWarning(
                    ex,
                    "Evolution returned no '{Currency}' exchange rate for {Date:yyyy-MM-dd}.",
                    normalisedCode,
                    rateDate);
                return SageExchangeRates.MissingRate(normalisedCode, rateDate);
            }

            // The positive-FindLatest test is what separates a stored rate on or before the date
            // from the 1.0 entry the indexer makes up.
            if (rate == null || SyreTra.ExchangeRate.FindLatest(currencyObj.ID, rateDate) <= 0)
            {
                return SageExchangeRates.MissingRate(normalisedCode, rateDate);
            }

            // Both rates are converted from double to decimal. The rate's own date, which can fall
            // before the transaction date, is passed on as the rate date.
            return SageExchangeRates.Choose(
                (decimal)rate.BuyingRate,
                (decimal)rate.SellingRate,
                rate.Date,
                normalisedCode);
        }

        /// <summary>
        /// Derives the fiscal lines for a receipt that has just been posted from the
        /// lines of the documents it settled, and snapshots them under the receipt id.
        /// Any failure is logged and leaves no snapshot.
        /// </summary>
        private async Task SnapshotFiscalLinesAsync(
            CreateTransactionRequest request,
            SyreTra.Customer customer,
            string transactionId,
            AllocationPlan plan,
            MultiCurrencyResolver.Decision decision,
            DateTime? exchangeRateDate,
            string settlementCurrency,
            decimal? bookedAmount,
            CancellationToken ct)
        {
            try
            {
                // Lines are keyed by the settled document's id. A receipt with no allocations
                // reaches the deriver with an empty map, which leaves FiscalLineDeriver and the
                // on-account tax rate to produce its lines.
                Dictionary<long, IReadOnlyList<SourceInvoiceLine>> lines =
                    new Dictionary<long, IReadOnlyList<SourceInvoiceLine>>();

                foreach (PlannedAllocation allocation in plan.Allocations)
                {
                    // Read with the settlement currency, the same one the open items were read
                    // with.
                    ErrorOr<IReadOnlyList<SourceInvoiceLine>> read = await _sqlReader
                        .GetInvoiceLinesAsync(allocation.TransactionId, settlementCurrency, ct)
                        .ConfigureAwait(true);
                    if (read.IsError)
                    {
                        _logger.LogError(
                            "Could not read lines for settled document {DocId} ({Error}) — abandoning the fiscal snapshot for receipt {TransactionId} rather than recording the settlement as zero-rated",
                            allocation.TransactionId,
                            read.FirstError.Description,
                            transactionId);
                        // No snapshot for that receipt, rather than zero-rated lines.
                        return;
                    }

                    lines[allocation.TransactionId] = read.Value;
                }

                // Combines the plan, the settled documents' lines and the configured on-account
                // tax rate. A refusal is logged and writes no snapshot.
                ErrorOr<IReadOnlyList<FiscalLine>> derived = FiscalLineDeriver.Derive(
                    plan,
                    lines,
                    _config.Pastel.OnAccountTaxRatePercent);

                if (derived.IsError)
                {
                    _logger.LogError(
                        "Fiscal line derivation refused for receipt {TransactionId} (Unipay {PaymentId}): {Reason} — no snapshot written",
                        transactionId,
                        request.UnipayPaymentId,
                        derived.FirstError.Description);
                    return;
                }

                // ReceiptInfo mixes sources. TotalAmount and Currency are the request's tender,
                // the foreign fields come from the currency decision, and BookedAmount with
                // BookedCurrency are present only for a converted tender.
                IReadOnlyList<FiscalLine> fiscalLines = derived.Value;

                // Snapshot the lines the receipt actually allocated against and the
                // matched rates, so later reads by transaction id are exact.
                FullTransactionResponse snapshot = new FullTransactionResponse
                {
                    ReceiptInfo = new ReceiptInfo
                    {
                        TransactionId = transactionId,
                        TotalAmount = request.Amount,
                        // Drive the VAT total from the lines that will drive the
                        // fiscal receipt.
                        TotalVatAmount = fiscalLines.Sum(l => l.VatAmount),
                        Currency = request.Currency,
                        TransactionDate = request.TransactionDate,
                        PaymentMethod = request.PaymentMethod ?? "Online",
                        MachineNumber = request.MachineNumber,
                        OperatorCode = request.OperatorCode,
                        ReceiptReference = request.UnipayPaymentId,
                        ExternalReference = request.ExternalReference ?? request.RRN,
                        Description = request.Description,
                        ForeignAmount = decision.ForeignAmount,
                        ForeignCurrency = decision.TransactionCurrency,
                        ForeignExchangeRate = decision.ExchangeRate,
                        ForeignExchangeRateDate = decision.IsForeign ? exchangeRateDate : null,
                        // Set only when the tender was converted: what was actually
                        // booked, and in which currency.
                        BookedCurrency = bookedAmount.HasValue ? settlementCurrency : null,
                        BookedAmount = bookedAmount,
                    },
                    Customer = SdkToContracts.MapCustomer(customer),
                    LineItems = FiscalSummary.ToLineItems(fiscalLines),
                    TaxInfo = FiscalSummary.ToTaxInfo(fiscalLines),
                    AuditInfo = new AuditInfo
                    {
                        CreatedDate = DateTime.UtcNow,
                        Status = "Posted",
                    },
                };

                // Given both the transaction id and the payment id, the two keys the read paths
                // later query it by.
                await _snapshots.TryPutAsync(
                    transactionId,
                    request.UnipayPaymentId,
                    FiscalSnapshotJson.Serialize(snapshot),
                    ct).ConfigureAwait(true);
            }
            catch (Exception ex)
            {
                // Catches everything, including a failed TryPutAsync, so a receipt already
                // committed is still reported as posted.
                _logger.LogError(
                    ex,
                    "Fiscal snapshot failed for receipt {TransactionId} (Unipay {PaymentId}) — FDMS will see the low-fidelity SQL fallback until this is investigated",
                    transactionId,
                    request.UnipayPaymentId);
            }
        }

        /// <summary>
        /// Resolves a GL account by code through GLAccount.FindByCode.
        /// Returns null when the code does not resolve in this company database.
        /// Falls back to the by-code constructor for any SDK build on which
        /// FindByCode is not available.
        /// </summary>
        private SyreTra.GLAccount LookupGlAccount(string code)
        {
            // A null or empty code returns null without an SDK call. Callers treat null as a code
            // that does not resolve.
            if (string.IsNullOrEmpty(code))
            {
                return null;
            }

            try
            {
                // An id of zero or less is treated as not found. Only the four listed exception
                // types lead to the fallback; any other throw from FindByCode reaches the caller's
                // catch.
                int id = SyreTra.GLAccount.FindByCode(code);
                return id > 0 ? new SyreTra.GLAccount(id) : null;
            }
            catch (Exception ex)
            when (ex is MissingMemberException
                  || ex is TypeLoadException
                  || ex is NotSupportedException
                  || ex is System.Reflection.TargetInvocationException)
            {
                // GLAccount.FindByCode is not available on this SDK build; the
                // by-code constructor is the remaining resolution path.
                _logger.LogDebug(
                    ex,
                    "GLAccount.FindByCode is unavailable on this SDK build — falling back to the by-code constructor for {GlCode}",
                    code);
                try
                {
                    // A throw from the constructor is logged and answered with null, so the caller
                    // reports the code as not resolving.
                    return new SyreTra.GLAccount(code);
                }
                catch (Exception inner)
                {
                    _logger.LogWarning(
                        inner,
                        "Could not resolve GL account {GlCode}; treating it as not found. If the code is correct, this is an SDK or session failure rather than a bad code.",
                        code);
                    return null;
                }
            }
        }

        /// <summary>
        /// Posts a settlement journal: a balanced DR/CR GL transaction pair per leg,
        /// all inside ONE Evolution transaction. Per leg the debit is posted first and
        /// the credit immediately after, both carrying the leg's reference, the
        /// transaction date and the settlement transaction code. Legs already posted
        /// are recognised by their reference and not posted again. An SDK throw rolls
        /// the whole batch back and marks the session disconnected.
        /// </summary>
        private ErrorOr<SettlementJournalResponse> PostSettlementJournalImpl(SettlementJournalRequest request)
        {
            // The outer catch turns any throw, including one rethrown after rollback, into an
            // SdkError failure with the full inner-exception chain, and marks the session
            // disconnected. Validation refusals return before anything is posted.
            try
            {
                ResolvedDatabase database;
                try
                {
                    database = _databases.Resolve(request.Currency);
                }
                catch (CurrencyNotMappedException ex)
                {
                    return Error.Validation("Sage.Validation", ex.Message);
                }

                // Only home-currency journals are booked, and the check is skipped when the
                // request currency or the home code is blank. Example: with home ZAR, a request in
                // " zar " passes after trimming and case-folding, while one in USD is refused.
                string homeCurrency = database.HomeCurrencyCode?.Trim() ?? string.Empty;
                if (!string.IsNullOrWhiteSpace(request.Currency)
                    && !string.IsNullOrEmpty(homeCurrency)
                    && !string.Equals(request.Currency.Trim(), homeCurrency, StringComparison.OrdinalIgnoreCase))
                {
                    return Error.Validation(
                        "Sage.Validation",
                        "Settlement " + request.SettlementId + " is in " + request.Currency +
                        " but company database '" + database.CompanyDatabase + "' keeps its books in " + homeCurrency +
                        ". Foreign-currency settlement journals are not booked by the bridge; book this one by hand or map the currency to its own company database.");
                }

                _session.EnsureOpen(request.Currency);

                // Idempotence across a partial batch: a leg already posted is
                // recognised by its reference before anything is posted.
                List<SettlementJournalLegResult> results =
                    new List<SettlementJournalLegResult>();
                List<SettlementJournalLeg> legsToPost =
                    new List<SettlementJournalLeg>();

                foreach (SettlementJournalLeg leg in request.Legs)
                {
                    // Already-posted legs are listed first in the results, ahead of the legs
                    // posted in this call, whatever their order in the request.
                    string existingGlId = FindSettlementLegGlId(leg.Reference);
                    if (existingGlId != null)
                    {
                        results.Add(new SettlementJournalLegResult
                        {
                            Reference = leg.Reference,
                            GlTransactionId = existingGlId,
                            AlreadyPosted = true,
                        });
                    }
                    else
                    {
                        legsToPost.Add(leg);
                    }
                }

                // When every leg already exists, the call succeeds without opening a transaction
                // or posting anything.
                if (legsToPost.Count == 0)
                {
                    return new SettlementJournalResponse
                    {
                        Legs = results.ToArray(),
                        CompanyDatabase = database.CompanyDatabase,
                    };
                }

                // Resolve every distinct account by code once, up front.
                Dictionary<string, SyreTra.GLAccount> glAccounts =
                    new Dictionary<string, SyreTra.GLAccount>(StringComparer.OrdinalIgnoreCase);
                // Codes that differ only in case share one lookup, because both the distinct
                // filter and the dictionary ignore case. Each code is trimmed for the lookup but
                // stored under its original spelling, which is what the legs index with later. One
                // unknown code refuses the whole journal before the transaction starts.
                foreach (string code in System.Linq.Enumerable.Distinct(
                    System.Linq.Enumerable.SelectMany(
                        legsToPost,
                        l => new[] { l.DebitGlAccount, l.CreditGlAccount }),
                    StringComparer.OrdinalIgnoreCase))
                {
                    SyreTra.GLAccount account = LookupGlAccount(code.Trim());
                    if (account == null)
                    {
                        return Error.Validation(
                            "Sage.Validation",
                            "GL account '" + code + "' does not resolve in company database '" +
                            database.CompanyDatabase + "'.");
                    }

                    glAccounts[code] = account;
                }

                // The GL transaction code comes from configuration and is built once, then shared
                // by every leg.
                SyreTra.TransactionCode transactionCode = new SyreTra.TransactionCode(
                    SyreTra.Module.GL,
                    _config.Pastel.SettlementTransactionCode);
                DateTime transactionDate = request.TransactionDate.Date;
                List<SettlementJournalLegResult> posted =
                    new List<SettlementJournalLegResult>();

                // All new legs post inside one SDK transaction. A false Post on either side of any
                // leg throws, the catch rolls back every leg posted earlier in the loop, and the
                // rethrow reaches the outer catch.
                SyreTra.DatabaseContext.BeginTran();
                try
                {
                    foreach (SettlementJournalLeg leg in legsToPost)
                    {
                        string description = string.IsNullOrWhiteSpace(leg.Description)
                            ? request.Description
                            : leg.Description;

                        // Debit leg, posted first.
                        SyreTra.GLTransaction debit = new SyreTra.GLTransaction
                        {
                            Account = glAccounts[leg.DebitGlAccount],
                            Debit = (double)leg.Amount,
                            Date = transactionDate,
                            Reference = leg.Reference,
                            Reference2 = request.TransferReference,
                            Description = description,
                            TransactionCode = transactionCode,
                        };
                        if (!debit.Post())
                        {
                            throw new InvalidOperationException(
                                "GLTransaction.Post() returned false for the debit of leg " + leg.Reference +
                                " (check period locks and the GL transaction code).");
                        }

                        // Credit leg: the same reference, posted immediately after.
                        SyreTra.GLTransaction credit = new SyreTra.GLTransaction
                        {
                            Account = glAccounts[leg.CreditGlAccount],
                            Credit = (double)leg.Amount,
                            Date = transactionDate,
                            Reference = leg.Reference,
                            Reference2 = request.TransferReference,
                            Description = description,
                            TransactionCode = transactionCode,
                        };
                        if (!credit.Post())
                        {
                            throw new InvalidOperationException(
                                "GLTransaction.Post() returned false for the credit of leg " + leg.Reference + ".");
                        }

                        // The id reported for a leg is the debit line's ID. The credit line's id
                        // is not returned.
                        posted.Add(new SettlementJournalLegResult
                        {
                            Reference = leg.Reference,
                            GlTransactionId = debit.ID.ToString(CultureInfo.InvariantCulture),
                        });
                    }

                    SyreTra.DatabaseContext.CommitTran();
                }
                catch
                {
                    try
                    {
                        SyreTra.DatabaseContext.RollbackTran();
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(
                            ex,
                            "Rollback failed after settlement journal error for {SettlementId}",
                            request.SettlementId);
                    }

                    throw;
                }

                _logger.LogInformation(
                    "Posted settlement journal for {SettlementId}: {Legs} leg(s) in {Database} ({Currency})",
                    request.SettlementId,
                    posted.Count,
                    database.CompanyDatabase,
                    request.Currency);

                results.AddRange(posted);

                return new SettlementJournalResponse
                {
                    Legs = results.ToArray(),
                    CompanyDatabase = database.CompanyDatabase,
                };
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Settlement journal failed for {SettlementId}", request.SettlementId);
                _session.MarkDisconnected();
                return Error.Failure("Sage.SdkError", "Pastel SDK error: " + Describe(ex));
            }
        }

        /// <summary>First GL line carrying a settlement-journal reference — the
        /// AutoIdx of any of its legs — or null when no leg exists. Anchored on
        /// GLTransaction.Reference, which both legs are stamped with.</summary>
        private static string FindSettlementLegGlId(string reference)
        {
            // Single quotes in the reference are doubled so the value stays inside the quoted
            // literal of the List filter. A null reference searches for an empty one.
            string safe = (reference ?? string.Empty).Replace("'", "''");
            DataTable legs = SyreTra.GLTransaction.List("Reference = '" + safe + "'");
            if (legs == null || legs.Rows.Count == 0)
            {
                return null;
            }

            DataRow leg = legs.Rows[0];
            // Only the first matching row is used. When the list has no AutoIdx column, the
            // reference string itself is returned, so a match still reads as existing.
            if (!legs.Columns.Contains("AutoIdx"))
            {
                return reference;
            }

            return Convert.ToString(leg["AutoIdx"], CultureInfo.InvariantCulture);
        }

        /// <summary>Reads deferred settlement-leg existence inside the SDK context.</summary>
        public Task<ErrorOr<SettlementJournalLegResult>> FindSettlementLegAsync(
            string reference,
            string currency,
            CancellationToken ct)
        {
            // Resolve is called only to refuse an unmapped currency; its result is not used.
            // Unlike the journal post, the currency is not compared with the home currency here.
            return _serializer.RunAsync(() =>
            {
                try
                {
                    try
                    {
                        _databases.Resolve(currency);
                    }
                    catch (CurrencyNotMappedException ex)
                    {
                        return Task.FromResult<ErrorOr<SettlementJournalLegResult>>(
                            Error.Validation("Sage.Validation", ex.Message));
                    }

                    _session.EnsureOpen(currency);

                    string existingGlId = FindSettlementLegGlId(reference);
                    if (existingGlId == null)
                    {
                        // No matching line is reported as NotFound, which callers can tell apart
                        // from the SdkError failure the catch returns.
                        return Task.FromResult<ErrorOr<SettlementJournalLegResult>>(
                            Error.NotFound("Sage.NotFound", "No GL line carries settlement reference '" + reference + "'."));
                    }

                    return Task.FromResult<ErrorOr<SettlementJournalLegResult>>(new SettlementJournalLegResult
                    {
                        Reference = reference,
                        GlTransactionId = existingGlId,
                        AlreadyPosted = true,
                    });
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Settlement leg lookup failed for {Reference}", reference);
                    _session.MarkDisconnected();
                    return Task.FromResult<ErrorOr<SettlementJournalLegResult>>(
                        Error.Failure("Sage.SdkError", "Pastel SDK error: " + Describe(ex)));
                }
            }, ct);
        }

        public Task<ErrorOr<SettlementJournalResponse>> PostSettlementJournalAsync(
            SettlementJournalRequest request,
            CancellationToken ct)
        {
            // The synchronous implementation runs on the serializer, and its result is wrapped in
            // a completed task.
            return _serializer.RunAsync(() =>
                Task.FromResult(PostSettlementJournalImpl(request))
            , ct);
        }

        /// <summary>Joins Exception.Message down the InnerException chain so the
        /// underlying SDK/ADO.NET cause reaches the caller.</summary>
        private static string Describe(Exception ex)
        {
            // Walks the chain from the outermost exception inward. Example: an
            // InvalidOperationException "Post failed" wrapping a SqlException "Timeout" becomes
            // "InvalidOperationException: Post failed -> SqlException: Timeout".
            List<string> parts = new List<string>();
            for (Exception cur = ex; cur != null; cur = cur.InnerException)
            {
                parts.Add(cur.GetType().Name + ": " + cur.Message);
            }

            return string.Join(" -> ", parts);
        }

        /// <summary>
        /// Writes either Amount or the pair of ExchangeRate and ForeignAmount, never both. Example:
        /// a home decision with HomeAmount 250 sets Amount 250, and a foreign one with rate 18.5
        /// and foreign amount 100 sets those two. A foreign decision missing either value throws
        /// from .Value, which CreateTransactionImpl turns into an SdkError failure.
        /// </summary>
        private static void ApplyReceiptAmount(
            SyreTra.CustomerTransaction receipt,
            MultiCurrencyResolver.Decision decision)
        {
            if (!decision.IsForeign)
            {
                // Home currency receipt — plain amount, no FX bookkeeping.
                receipt.Amount = (double)decision.HomeAmount;
                return;
            }

            // Foreign currency receipt: the rate and the foreign amount are set,
            // and Evolution books the home amount from them.
            receipt.ExchangeRate = (double)decision.ExchangeRate.Value;
            receipt.ForeignAmount = (double)decision.ForeignAmount.Value;
        }
    }
}
