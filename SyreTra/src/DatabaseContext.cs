/*
 * Keeps one static, per-thread session over a company database and a shared common database.
 * Initialise opens the common connection, validates the licence and then opens the company
 * connection. That Open fires a state-change handler, which reloads version, company, branch and
 * module defaults before checkVersion compares versions. Connections and transactions are
 * [ThreadStatic], so each thread holds its own, while company name, branches, agent and the
 * open-period cache are plain statics shared by every thread. BeginTran and then CommitTran or
 * RollbackTran bracket work, and every Execute helper binds its command to the current connection,
 * pending transaction and DefaultCommandTimeout.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Text;
using System.Threading;
using SyreTra.Internal;

namespace SyreTra
{
    /// <summary>
    /// Handles the database connection and common database and login information.
    /// </summary>
    public static class DatabaseContext
    {
        /// <summary>
        /// Common database name used by the six-argument Initialise overload and by the
        /// parameterless CreateCommonDBConnection, which both build their connection from it.
        /// </summary>
        private const string COMMON_DB_DEFAULT_NAME = "EvolutionCommon";

        /// <summary>
        /// This is the intended Product Version for which this SDK was intended (aka "Gupta Version" or "Major Version").  If the connecting
        /// agents are of differing versions, error will be thrown.
        /// </summary>
        /// <remarks>Set this as a const so that build tools can link it back to the version DLL as a constant to which database tools will
        /// link as well.  Note: this only applies to product version (ie. product version 5), not the system (ie. 5.5.5.5)</remarks>
        private const string INTENDED_EVOLUTION_VERSION = "12";

        /// <summary>
        /// If the database version cannot be determine (ie. Could be pre v2007), then we'll display this
        /// </summary>
        private const string UNKNOWN_EVOLUTION_VERSION = "[Unknown]";

        /// <summary>
        /// If the company name cannot be determine (ie. Could be pre v2007), then we'll display this
        /// </summary>
        private const string UNKNOWN_EVOLUTION_COMPANY = "[Unknown]";

        /// <summary>
        /// The state-less database connection.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection connection = null;

        /// <summary>
        /// The common database connection.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection commonDBConnection = null;

        /// <summary>
        /// The current transaction to be used with command statments.
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction dbTransaction = null;

        /// <summary>
        /// The current transaction to be used with command statments.
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction commonDBTransaction = null;

        /// <summary>
        /// Whether transaction iss all or nothing (Rolleback). Null, as on every thread before a
        /// value is set, means true.
        /// </summary>
        [ThreadStatic]
        private static bool? isTransactionRequired;

        /// <summary>
        /// Whether the current branch is considered a branch office
        /// </summary>
        [ThreadStatic]
        private static bool isBranchOffline = false;

        /// <summary>
        /// <para>Command timeout in seconds used by SqlCommand instances unless
        /// the timeout has been set in the command manually.</para>
        /// <para>The default value is 30 seconds; null, as on every thread before a value is set,
        /// means 30.</para>
        /// </summary>
        [ThreadStatic]
        private static int? defaultCommandTimeout;

        /// <summary>
        /// Whether the current branch is considered a branch office
        /// </summary>
        public static bool IsBranchOffline
        {
            get
            {
                return isBranchOffline;
            }
            // Only retrieveEvolutionVersion sets this, from the SyncOffLineProcessing system
            // value, each time the company connection opens on this thread.
            private set
            {
                isBranchOffline = value;
            }
        }

        /// <summary>
        /// API Trace switch used with the debugger.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch("EvolutionTraceSwitch", "SyreTra API Trace Switch", "Verbose");

        /// <summary>
        /// API Trace switch used with the debugger.
        /// </summary>
        internal static TraceSwitch TraceSwitch
        {
            // Internal access to the same switch object that TraceLevel changes; the
            // common-connection trace line reads it.
            get
            {
                return traceSwitch;
            }
        }

        /// <summary>
        /// Sets the trace level of the API.
        /// </summary>
        /// <param name="traceLevel"></param>
        public static void TraceLevel(TraceLevel traceLevel)
        {
            // Changes the level on one switch shared by every thread; it starts at Verbose unless
            // configuration overrides it, so verbose trace lines such as the masked connection
            // strings are written until this lowers it.
            traceSwitch.Level = traceLevel;
        }

        /// <summary>
        /// <para>Command timeout in seconds used by SqlCommand instances unless
        /// the timeout has been set in the command manually.</para>
        /// <para>The default value is 30 seconds.</para>
        /// </summary>
        /// <value></value>
        public static int DefaultCommandTimeout
        {
            get { return defaultCommandTimeout ?? 30; }
            set
            {
                // Equal values return early; otherwise the value is stored for this thread only
                // and is copied onto every command the Execute helpers run, and into Connection
                // Timeout when a SQL-login connection string is built.
                if (DefaultCommandTimeout == value) return;
                defaultCommandTimeout = value;
            }
        }

        /// <summary>
        /// The database connection company/entity name.
        /// </summary>
        private static string evolutionDatabaseCompanyName = UNKNOWN_EVOLUTION_COMPANY;

        /// <summary>
        /// The database connection branch of the logged in agent.
        /// </summary>
        private static Branch contextBranch;

        /// <summary>
        /// The database connection agent logged in.
        /// </summary>
        private static Agent currentAgent;

        /// <summary>
        /// Cache of Open Period dates of new transactions.
        /// </summary>
        internal static List<DateTime> OpenPeriodDateCache = new List<DateTime>();

        static DatabaseContext()
        {
            // CurrentDatabaseVersion reads "[Unknown]" until a company connection opens and
            // retrieveEvolutionVersion replaces it.
            CurrentDatabaseVersion = UNKNOWN_EVOLUTION_VERSION;
        }

        /// <summary>
        /// Initializes session by setting database connection(s) and license information specified by Evolution LTD.
        /// The rest of the SDK is dependent on this data.
        /// </summary>
        /// <param name="connectionString">Database connection string required for accessing a SyreTra database.</param>
        /// <param name="commonConnectionString">Common Database connection string required for accessing a SyreTra common database.</param>
        /// <param name="serialNumber">Serial Number issued by Pastel for this product.</param>
        /// <param name="authKey">Authorization/License key issued by Pastel for this product.</param>
        public static void Initialise(string connectionString, string commonConnectionString, string serialNumber, string authKey)
        {
            // The order matters: SetLicense throws unless the common connection is already open on
            // this thread, and CreateConnection throws unless EvoSqlApiBase.Legit holds, so
            // licence setup must sit between the two connections.
            CreateCommonDBConnection(commonConnectionString);
            SetLicense(serialNumber, authKey);
            CreateConnection(connectionString);
        }

        /// <summary>
        /// Initializes session by opening Evolution and common databases, setting error reporting level, logging in and setting license information specified by Evolution LTD.
        /// The rest of the SDK is dependent on this data.
        /// </summary>
        /// <param name="database">SyreTra database name. Must reside on specified server.</param>
        /// <param name="commonDatabase">SyreTra common database name. Must reside on specified server.</param>
        /// <param name="server">server name</param>
        /// <param name="user">user name for SQL server authentication. Specify integrated security if windows authentication is required.</param>
        /// <param name="password">password for SQL server authentication. Specify integrated security if windows authentication is required.</param>
        /// <param name="serialNumber">Serial Number issued by Pastel for this product.</param>
        /// <param name="authKey">Authorization/License key issued by Pastel for this product.</param>
        public static void Initialise(string database, string commonDatabase, string server, string user, string password, string serialNumber, string authKey)
        {
            // create the common DB connection
            CreateCommonDBConnection(server, commonDatabase, user, password, user.Length == 0);

            // validate and log the license key
            SetLicense(serialNumber, authKey);

            // create the company DB connection
            CreateConnection(server, database, user, password, user.Length == 0);
        }

        /// <summary>
        /// Initializes session by opening Evolution and common databases, setting error reporting level, logging in and setting license information specified by Evolution LTD.
        /// The rest of the SDK is dependent on this data. This overload does not support opening a connection to a common database other then a database called
        /// EvolutionCommon. Please use the overload that accepts the common database name if your common database is named differently.
        /// </summary>
        /// <param name="database">SyreTra database name. Must reside on specified server.</param>
        /// <param name="server">server name this is the sql server instance.</param>
        /// <param name="user">user name for SQL server authentication. Specify integrated security if windows authentication is required.</param>
        /// <param name="password">password for SQL server authentication. Specify integrated security if windows authentication is required.</param>
        /// <param name="serialNumber">Serial Number issued by Pastel for this product.</param>
        /// <param name="authKey">Authorization/License key issued by Pastel for this product.</param>
        /// <remarks>Created to revert the API to what it was before the common db name was user definable in the calling method.</remarks>
        public static void Initialise(string database, string server, string user, string password, string serialNumber, string authKey)
        {
            // create the common DB connection
            CreateCommonDBConnection(server, COMMON_DB_DEFAULT_NAME, user, password, user.Length == 0);

            // validate and log the license key
            SetLicense(serialNumber, authKey);

            // create the company DB connection
            CreateConnection(server, database, user, password, user.Length == 0);
        }

        /// <summary>
        /// The state-less database connection.
        /// </summary>
        public static SqlConnection DBConnection
        {
            // Returns this thread's company connection; it stays null on any thread that has not
            // itself called CreateConnection, since the field is [ThreadStatic].
            get
            {
                return connection;
            }
        }

        /// <summary>
        /// The common database connection.
        /// </summary>
        public static SqlConnection CommonDBConnection
        {
            // Null on any thread that has not called CreateCommonDBConnection itself.
            get
            {
                return commonDBConnection;
            }
        }

        /// <summary>
        /// The current transaction to be used with command statments.
        /// </summary>
        public static SqlTransaction DBTransaction
        {
            // Keeps returning the last transaction even after it commits or rolls back; test
            // IsTransactionPending rather than null before relying on it.
            get
            {
                return dbTransaction;
            }
        }

        /// <summary>
        /// The current transaction to be used with command statments.
        /// </summary>
        public static SqlTransaction CommonDBTransaction
        {
            // Like DBTransaction, this outlives its commit or rollback; IsCommonTransactionPending
            // tells whether it is still live.
            get
            {
                return commonDBTransaction;
            }
        }


        /// <summary>
        /// Create the (state-less) Evolution database connection.  If the connection string is different from the previous incarnation,
        /// then then the connection will be closed automatically before attempting to create the new connnection.
        /// </summary>
        /// <param name="connectionString">The ADO SQL connection string of the database you want to connect to (this includes server, database and login information).</param>
        public static void CreateConnection(string connectionString)
        {
            // first validate license
            if (!EvoSqlApiBase.Legit)
            {
                // The licence gate runs before anything touches the connection, so an unlicensed
                // call leaves any existing connection as it was.
                throw new EvolutionException("Please call SetLicense with a valid license key before attempting to create a database connection.");
            }

            // Returns without reconnecting only when the stored string equals the argument
            // exactly; the stored string carries the keys appended below, so only the same
            // decorated text takes this path.
            if (DBConnection != null && DBConnection.ConnectionString == connectionString) return;
            
            if (DBConnection == null)
            {
                // The connection object is created once per thread and reused by later calls with
                // other strings.
                connection = new SqlConnection();

                // The handler is attached only when the object is created, so repeated calls never
                // stack a second subscription; it fires on the Close below and on Open.
                DBConnection.StateChange += new StateChangeEventHandler(dbConnection_StateChange);
            }

            // close the current connection... if it's open
            if (DBConnection.State != ConnectionState.Closed) DBConnection.Close();

            // Ends the string with a semicolon when Utils.LastCharString for one character is not
            // ';', so the keys appended below start a new pair; e.g. "data source=srv;initial
            // catalog=Demo" gains the ';' before "Application Name=".
            if (!Utils.LastCharString(connectionString, 1).Equals(";"))
                connectionString += ";";

            // The comparison ignores case and trailing semicolons and must match the whole string;
            // any other string gets Application Name and Workstation ID added when they are absent,
            // while an exact match is stored as given.
            if (string.Compare("Context Connection=true", connectionString.TrimEnd(';'), true) != 0)
            {
                // The regex is only a case-insensitive substring test, so a caller's own
                // Application Name key, in any letter case, is kept and no second one is appended.
                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Application Name=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    connectionString += "Application Name=SyreTra SDK;";
                }

                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Workstation ID=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    // Takes the local machine name, e.g. a host named PC1 appends "Workstation
                    // ID=PC1;".
                    connectionString += "Workstation ID=" + Environment.MachineName + ";";
                }

                DBConnection.ConnectionString = connectionString;
            }
            else
                DBConnection.ConnectionString = connectionString;


            // The password is removed by RemovePassword before tracing, and the line is written
            // only when Defaults.TraceSwitch is verbose.
            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Attempting DBConnection.Open() with ConnectionString: " + RemovePassword(DBConnection.ConnectionString));

            // Open raises StateChange, and dbConnection_StateChange reads version, company name,
            // offline flag, company ID and branch before Open returns, so checkVersion below sees
            // this database's version.
            DBConnection.Open();
            // The version check runs before CommitLogin, so an incompatible database throws before
            // any login statistic is posted.
            checkVersion();
            CommitLogin();

            // Reached only after the connection opened and the version check passed.
            Defaults.GET_EXCHANGE_RATE_PRECISION();
        }

        /// <summary>
        /// Fast path: CurrentDatabaseVersion holds only the major number, so "12" against "12"
        /// passes without parsing. Otherwise both strings become EvolutionVersion values that must
        /// agree in Major and Minor; e.g. "11" against "12" differs in Major and throws with the
        /// intended version, database name and found version filled into {0}, {1} and {2}.
        /// </summary>
        private static void checkVersion()
        {
            if (CurrentDatabaseVersion != CompatibleDatabaseVersion)
            {
                EvolutionVersion ver = new EvolutionVersion(CurrentDatabaseVersion);

                EvolutionVersion iver = new EvolutionVersion(CompatibleDatabaseVersion);

                //Allow connection if both versions are v10.7 "compatible"
                if (!(ver.Major == iver.Major && ver.Minor == iver.Minor))
                    throw new EvolutionException("Database incompatible: This version of the SyreTra SDK is intended for use with product version {0} while the database ({1}) is at version {2}.",
                        CompatibleDatabaseVersion, DBConnection.Database, CurrentDatabaseVersion);
            }
        }

        /// <summary>
        /// Returns the connection string without its password, for tracing.
        /// </summary>
        private static string RemovePassword(string connectionString)
        {
            // Parses into a builder so the Password value is dropped by key rather than by text
            // search; the rebuilt string is used for the trace line only, and the connection keeps
            // its full string.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            builder.Remove("Password");
            return builder.ConnectionString;
        }

        /// <summary>
        /// Wraps a connection string value in double quotes when it holds a semicolon or quote.
        /// </summary>
        private static string QuoteConnectionValue(string value)
        {
            if (value == null || value.IndexOfAny(new char[] { ';', '\'', '"' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Create the (state-less) Evolution database connection using Windows authentication.
        /// </summary>
        /// <param name="server">SQL server instance name.</param>
        /// <param name="database">Evolution database name. Must reside on specified server.</param>
        /// <remarks>Uses use Windows Authentication</remarks>
        public static void CreateConnection(string server, string database)
        {
            // Empty login and password are ignored because trustedAuth is true, which selects
            // integrated security.
            CreateConnection(server, database, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Create the (state-less) Evolution database connection using specified authentication type.
        /// </summary>
        /// <param name="server">SQL server instance name.</param>
        /// <param name="database">Evolution database name. Must reside on specified server.</param>
        /// <param name="login">User name with access to database specified.</param>
        /// <param name="password">User password for login name specified.</param>
        /// <param name="trustedAuth">False = use specified login user name and password for connection.
        /// True = use windows logged in login for connection.</param>
        public static void CreateConnection(string server, string database, string login, string password, bool trustedAuth)
        {

            // Builds e.g. "data source=srv;initial catalog=Demo;integrated security=SSPI;" for
            // trusted auth, or user, password and Connection Timeout pairs otherwise; values are
            // inserted as given, except a password holding ';' or a quote, which is quoted.
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("data source={0};", server);
            builder.AppendFormat("initial catalog={0};", database);
            if (trustedAuth)
            {
                builder.Append("integrated security=SSPI;");
            }
            else
            {
                builder.AppendFormat("user={0};", login);
                builder.AppendFormat("password={0};", QuoteConnectionValue(password));
                // Connection Timeout reuses DefaultCommandTimeout, so with the default 30 a SQL
                // login waits up to 30 seconds to connect, while trusted connections keep the
                // SqlClient default.
                builder.Append(string.Format("Connection Timeout={0};", DefaultCommandTimeout));
            }

            // The built string then goes through the licence check, semicolon handling and
            // decoration in CreateConnection(string).
            CreateConnection(builder.ToString());
        }

        /// <summary>
        /// Create the (state-less) Common database connection to the currently logged in company common DB.  If the connection string is different from the previous incarnation,
        /// then then the connection will be closed automatically before attempting to create the new connnection.
        /// </summary>
        public static void CreateCommonDBConnection()
        {
            // Names only the database and integrated security, with no data source key; the
            // missing trailing ';' is added by the overload it calls.
            CreateCommonDBConnection("Initial Catalog=" + COMMON_DB_DEFAULT_NAME + ";Integrated Security=SSPI");
        }

        /// <summary>
        /// Create the common database connection.  If the connection string is different from the previous incarnation,
        /// then then the connection will be closed automatically before attempting to create the new connnection.
        /// </summary>
        /// <param name="connectionString">The ADO SQL connection string of the common database you want to connect to (this includes server, database and login information).</param>
        public static void CreateCommonDBConnection(string connectionString)
        {
            // A first call creates the connection object and carries on; later calls return early
            // only when the stored string equals the argument exactly. Unlike CreateConnection,
            // this needs no licence and attaches no StateChange handler.
            if (commonDBConnection == null)
                commonDBConnection = new SqlConnection();
            else if (commonDBConnection.ConnectionString == connectionString) return;

            // close the current connection... if it's open
            if (!(commonDBConnection == null) && commonDBConnection.State != ConnectionState.Closed) commonDBConnection.Close();

            // Same semicolon rule as CreateConnection(string), so appended keys start a new pair.
            if (!Utils.LastCharString(connectionString, 1).Equals(";"))
                connectionString += ";";

            // Same whole-string, case-insensitive test as the company connection; any other string
            // gets the two keys appended when absent.
            if (string.Compare("Context Connection=true", connectionString.TrimEnd(';'), true) != 0)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Application Name=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    connectionString += "Application Name=SyreTra SDK;";
                }

                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Workstation ID=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                {
                    connectionString += "Workstation ID=" + Environment.MachineName + ";";
                }

                commonDBConnection.ConnectionString = connectionString;
            }
            else
                commonDBConnection.ConnectionString = connectionString;


            // try to establish the connection
            Trace.WriteLineIf(TraceSwitch.TraceVerbose, "Attempting commonDBConnection.Open() with ConnectionString: " + RemovePassword(commonDBConnection.ConnectionString));
            // Opening here is what SetLicense later checks through IsCommonConnectionOpen.
            commonDBConnection.Open();
            // retrieveCommonDBVersion only traces its failures, so a common database whose version
            // query fails still counts as open.
            retrieveCommonDBVersion();
            //Force license validation. This ensures that the permissions ore retrieved on each conn to the common DB.
            RegistrationUtil.ModulesRegistered = null;
        }

        /// <summary>
        /// Create the common database connection.
        /// </summary>
        /// <param name="server">Name of SQL server instance running the common database.</param>
        /// <param name="database">Common database name(EvolutionCommon by default). This database must reside on specified server.</param>
        /// <param name="login">User name with access to common database specified.</param>
        /// <param name="password">User password for login name specified.</param>
        public static void CreateCommonDBConnection(string server, string database, string login, string password, bool trustedAuth)
        {
            // Same shape as the company builder; the Initialise overloads pass an empty user to
            // select the integrated-security branch here.
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("data source={0};", server);
            builder.AppendFormat("initial catalog={0};", database);
            if (trustedAuth)
            {
                builder.Append("integrated security=SSPI;");
            }
            else
            {
                builder.AppendFormat("user={0};", login);
                builder.AppendFormat("password={0};", password);
                // Like the company builder, the connect timeout reuses DefaultCommandTimeout only
                // for SQL logins.
                builder.Append(String.Format("Connection Timeout={0};", DefaultCommandTimeout));
            }

            // The built string then takes the decoration, open and version read in
            // CreateCommonDBConnection(string).
            CreateCommonDBConnection(builder.ToString());
        }

        /// <summary>
        /// Validates and logs the license key for the current company and database.
        /// </summary>
        /// <param name="serialNumber">Serial Number issued by Pastel for this product.</param>
        /// <param name="authKey">Authorization/License key issued by Pastel for this product.</param>
        public static void SetLicense(string serialNumber, string authKey)
        {
            // Every failure leaves this method as an EvolutionException, either passed through or
            // wrapped below.
            try
            {
                // SetLicense requires an open common connection on this thread; Initialise opens
                // it first for that reason.
                if (!IsCommonConnectionOpen) throw new EvolutionException("Please open a connection to the common database before calling SetLicense.");
                // Only the serial is checked for null or empty; authKey is stored as given, even
                // when null.
                if (String.IsNullOrEmpty(serialNumber)) throw new EvolutionException("The Serial Number cannot be blank.");

                // The serial is uppercased, so "abc-1" and "ABC-1" are stored alike.
                EvoSqlApiBase.LicenseCode = serialNumber.ToUpper();
                EvoSqlApiBase.LicenseKey = authKey;

                // The bool ValidateLicense returns is discarded here; CreateConnection checks
                // EvoSqlApiBase.Legit instead.
                EvoSqlApiBase.ValidateLicense();
            }
            catch (EvolutionException ex)
            {
                // An EvolutionException passes through unwrapped, keeping its own message.
                throw (ex);
            }
            catch (Exception ex)
            {
                // Any other exception becomes an EvolutionException whose message ends with the
                // original message; the original exception itself is not attached.
                throw (new EvolutionException("An error occurred while setting the serial number and license key: " + ex.Message));
            }
        }

        /// <summary>
        /// Posts one Login statistic per successful company connection; every guard returns quietly
        /// instead of throwing, so a missing licence or disabled statistics never blocks
        /// CreateConnection.
        /// </summary>
        private static void CommitLogin()
        {
            // Don't attempt to commit login if the connection isn't open or if SDK
            // connection reporting is disabled.
            if (!IsCommonConnectionOpen || !IsConnectionOpen || Defaults.IsStatsDisabled()) return;

            //Failure to retrieve the license will result in a 'AvailableModules is null' or 'Failed to retrieve license details' error
            if (String.IsNullOrEmpty(EvoSqlApiBase.LicenseCode) || String.IsNullOrEmpty(EvoSqlApiBase.LicenseKey)) return;

            // Validates again rather than relying on the earlier SetLicense call, and posts the
            // statistic only when validation returns true.
            if (EvoSqlApiBase.ValidateLicense())
            {
                LogStatistics log = new LogStatistics(StatLogType.Login);
                log.Post();
            }
        }

        /// <summary>
        /// Throws an exception if a transaction is not pending.
        /// </summary>
        /// <param name="message">The exception message.</param>
        internal static void RequireTransaction(string message)
        {
            // Both conditions must hold to throw: with IsTransactionRequired false on this thread
            // callers may write without a transaction, and with it true but no live transaction
            // the given message is thrown.
            if (IsTransactionRequired && !IsTransactionPending) throw new EvolutionException(message);
        }

        /// <summary>
        /// Begins a transaction on the database... all command objects that execute from the DatabseContext
        /// will now use this transaction.  If a transaction is already pending, then this method will do nothing
        /// and return false.
        /// </summary>
        public static bool BeginTran()
        {
            // A completed transaction counts as not pending because its Connection is null after
            // Commit or Rollback, so a new one starts; a live one makes this return false, with no
            // nesting.
            if (!IsTransactionPending)
            {
                // Only a null connection object is checked here; BeginTransaction itself throws if
                // the connection is not open.
                if (DBConnection == null) throw new EvolutionException("Cannot begin a transaction before the connection is initialised.  Call CreateConnection first.");
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "BEGIN TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());

                // Replaces any finished transaction; Execute helpers that default to DBTransaction
                // now run inside this one.
                dbTransaction = DBConnection.BeginTransaction();

                //initialize audit trail
                Defaults.InitTranSession();

                //Batch was committed so cache can be discarded
                OpenPeriodDateCache.Clear();
                
                return true;
            }

            // False means the existing transaction is kept and this call started nothing.
            return false;
        }

        /// <summary>
        /// Begins a transaction on the common database... all command objects that execute from the DatabseContext
        /// and use the common DB connection will now use this transaction.  If a transaction is already pending, then this method will do nothing
        /// and return false.
        /// </summary>
        public static bool BeginTranCommon()
        {
            // Unlike BeginTran, starting a common transaction touches no audit session and no
            // open-period cache.
            if (!IsCommonTransactionPending)
            {
                // Only a null connection object is checked; BeginTransaction throws on its own if
                // the common connection is closed.
                if (CommonDBConnection == null) throw new EvolutionException("Cannot begin a transaction before the connection is initialised.  Call CreateConnection first.");
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "BEGIN TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());
                commonDBTransaction = CommonDBConnection.BeginTransaction();
                return true;
            }

            return false;
        }
        
        /// <summary>
        /// Commits a pending transaction.
        /// This method does nothing if a transaction is not pending.
        /// </summary>
        public static bool CommitTran()
        {
            // The batch balance check and audit reset run before Commit, so an exception from
            // either leaves the transaction open for RollbackTran.
            if (IsTransactionPending)
            {
                Defaults.CheckBatchBalance();
                Defaults.AuditMgr.SetDirty(false);

                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "COMMIT TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());
                // After Commit, DBTransaction still holds the object, but IsTransactionPending
                // reads false.
                DBTransaction.Commit();
                // ResetTranSession runs only after a successful commit; a failing Commit skips it.
                Defaults.ResetTranSession();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Commits a pending common database transaction.
        /// This method does nothing if a transaction is not pending.
        /// </summary>
        public static bool CommitTranCommon()
        {
            // Returns false with nothing done when no common transaction is live.
            if (IsCommonTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "COMMIT TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());
                // After this commit the object stays in commonDBTransaction, but
                // IsCommonTransactionPending reads false.
                CommonDBTransaction.Commit();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rolls back a pending transaction.
        /// This method does nothing if a transaction is not pending.
        /// </summary>
        public static bool RollbackTran()
        {
            // The audit manager is marked dirty on every call, even when no transaction is
            // pending, and before the rollback runs.
            if (Defaults.AuditMgr != null) Defaults.AuditMgr.SetDirty(true);

            if (IsTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "ROLLBACK TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());
                // Rollback neither resets the transaction session as CommitTran does nor clears
                // the open-period cache; the cache is cleared by the next BeginTran.
                DBTransaction.Rollback();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Rolls back a pending common database transaction.
        /// This method does nothing if a transaction is not pending.
        /// </summary>
        public static bool RollbackTranCommon()
        {
            // Returns false with nothing done when no common transaction is live.
            if (IsCommonTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "ROLLBACK TRAN on thread " + Thread.CurrentThread.ManagedThreadId.ToString());
                // Rolls back only the common database; a company transaction on this thread is
                // untouched.
                CommonDBTransaction.Rollback();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts a new batch and clears the audit dirty flag; with no audit manager it does
        /// nothing and returns false.
        /// </summary>
        internal static bool IncrementAuditNumber()
        {
            if (Defaults.AuditMgr != null)
            {

                //End current batch
                Defaults.StartNewBatch();

                //Audit Transaction has been successfully committed
                //so kill the flag.
                Defaults.AuditMgr.SetDirty(false);

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Runs on every state change of the company connection, open or close: module defaults are
        /// flushed and the record cache cleared first, so nothing cached from the earlier database
        /// survives.
        /// </summary>
        private static void dbConnection_StateChange(object sender, StateChangeEventArgs e)
        {
            Defaults.FlushModuleDefaults();

            RecordCacheManager.Clear();

            // Only a transition to Open rereads version, company and branch; a Close keeps the
            // previous values.
            if (e.CurrentState == ConnectionState.Open)
            {
                retrieveEvolutionVersion();
                // retrieveCompanyBranch resets the context branch directly, so a branch chosen
                // earlier is dropped on reconnect.
                retrieveCompanyBranch();
            }

            // The reload comes last so the reloaded defaults see the branch just read.
            Defaults.ReloadModuleDefaults();
        }

        #region Database/Login Methods

        /// <summary>
        /// The major Evolution version that this version of the API has been compiled for.
        /// When a connection is created, the version of Evolution that the database
        /// is at is compared to this value to ensure they are of a compatible version to avoid
        /// corrupting company data.
        /// </summary>
        /// <remarks>WARNING: THIS SHOULD ONLY EVER RETURN MAJOR VERSION i.e. "12"! IF IT RETURNS "12.5.4.1"
        /// THEN YOU'RE DOING WRONG!</remarks>
        public static string CompatibleDatabaseVersion
        {
            // Constant and the same for every thread; checkVersion compares CurrentDatabaseVersion
            // with it.
            get
            {
                return INTENDED_EVOLUTION_VERSION;
            }
        }
        
        /// <summary>
        /// The Evolution version that the current connected database is at
        /// </summary>
        /// <remarks>WARNING: THIS SHOULD ONLY EVER RETURN MAJOR VERSION i.e. "12" IF IT RETURNS "12.5.4.1"
        /// THEN YOU'RE DOING WRONG!</remarks>
        public static string CurrentDatabaseVersion { get; internal set; }

        /// <summary>
        /// The Evolution version of the Common db of the current connection.
        /// </summary>
        public static int CommonDBVersion
        {
            // Set by retrieveCommonDBVersion; it keeps its earlier value, 0 at first, when that
            // read fails.
            get;
            internal set;
        }

        /// <summary>
        /// The name of the company of the current connected database
        /// </summary>
        public static string CompanyName
        {
            get
            {
                return evolutionDatabaseCompanyName;
            }
        }

        /// <summary>
        /// Returns or sets the company ID.  If the ID is loaded from the database and the entity name is changed or
        /// the database is restored, then the ID must be set back to what it was manually.  This is because the ID is initially
        /// generated when a database is created but do not dynamically update.  The reason for making the ID editable here is to allow
        /// database restorations to keep the same ID.
        /// </summary>
        public static string CompanyID
        {
            // Set from the CompanyID system value each time the company connection opens,
            // overwriting anything set earlier.
            get;
            internal set;
        }

        /// <summary>
        /// The company branch ID of the connected database.
        /// </summary>
        public static Branch CompanyBranch { get; private set; }
       
        /// <summary>
        /// The company branch ID of the connected database. Note that this value may change based on the agent logged in. 
        /// </summary>
        public static Branch _ContextBranch
        {
            get
            {
                return contextBranch;
            }
            internal set
            {
                // In a branch database, where CompanyBranch is not global, only CompanyBranch
                // itself may be set, while a head-office database accepts any branch; values are
                // compared with !=, so Branch's equality decides.
                if (!CompanyBranch.IsGlobal && value != CompanyBranch)
                    throw new EvolutionException("Branch context can only bet set when processing in a head-office database.");

                // Defaults reload only on an actual change, e.g. setting branch 3 twice reloads
                // once.
                if (contextBranch != value)
                {
                    contextBranch = value;
                    Defaults.ReloadModuleDefaults();
                }
            }
        }

        /// <summary>
        /// Set context Branch to Specified Branch. 
        /// </summary>
        /// <param name="branchID">Branch whose settings are to be applied.</param>
        public static void SetBranchContext(int branchID)
        {
            // 0 maps to Branch.Global; e.g. SetBranchContext(0) in a branch database throws,
            // because Global differs from its own CompanyBranch.
            if (branchID == 0)
                _ContextBranch = Branch.Global;
            else
                _ContextBranch = new Branch(branchID);
        }

        /// <summary>
        /// The current agent.  This determines things such as user defaults and what permissions that user has.
        /// A connection must be open first before a user can be logged in.
        /// </summary>
        public static Agent CurrentAgent
        {
            get
            {
                return currentAgent;
            }
            set
            {
                // RejectUnsaved receives the new agent before it is stored, so anything it throws
                // leaves the previous agent in place.
                RecordBase.RejectUnsaved(value);
                
                // currentAgent is a plain static, so the agent is shared by every thread, unlike
                // the connections.
                currentAgent = value;
                
                //Cleanup OpenPeriodDate collection. Collection gets cleared after Commit Tran but
                //cache is invalid when agent is changed because each agent has his/her own time offset.
                OpenPeriodDateCache.Clear();
            }
        }

        /// <summary>
        /// The ID of the current agent.
        /// </summary>
        internal static int CurrentAgentID
        {
            get
            {
                // Gives 0 when no agent is logged in, so callers need no null check.
                if (CurrentAgent != null)
                    return CurrentAgent.ID;
                else
                    return 0;
            }
        }

        /// <summary>
        /// The name of the current agent.
        /// </summary>
        internal static string CurrentAgentName
        {
            get
            {
                // Falls back to "SDK" when no agent is logged in.
                if (CurrentAgent != null)
                    return CurrentAgent.Name;
                else
                    return "SDK";
            }
        }

        /// <summary>
        /// GUID of the last record checked-out via Windows application.
        /// </summary>
        public static string CurrentCheckoutGUID { get; internal set; }

        /// <summary>
        /// Returns the Evolution product version from scratch
        /// </summary>
        /// <param name="connection">Evolution database connection to retrieve the version from</param>
        /// <returns></returns>
        public static EvolutionVersion GetProductVersion(SqlConnection connection)
        {
            // Reads Ver_App without a transaction; a missing row or NULL value makes
            // ExecuteCommandScalar return null, and ToString then throws NullReferenceException.
            return new EvolutionVersion(ExecuteCommandScalar(connection, null, "select cValue from _etblSystem where cIdentity = 'Ver_App'").ToString());
        }

        private static void retrieveEvolutionVersion()
        {
            try
            {
                // Reset first, so a failure below leaves "[Unknown]" instead of the previous
                // database's version.
                CurrentDatabaseVersion = UNKNOWN_EVOLUTION_VERSION;

                EvolutionVersion ver = GetProductVersion(DBConnection);

                // Keeps only the major number, e.g. a Ver_App with major 12 stores "12", which is
                // what checkVersion's string fast path compares.
                CurrentDatabaseVersion = Convert.ToString(ver.Major);

                // An empty entities table returns null and ToString throws, which the catch below
                // reports as an invalid database.
                evolutionDatabaseCompanyName = ExecuteCommandScalar("select top 1 Name from entities").ToString();

                // Offline only for exactly 1; a missing or non-numeric value falls back to 0.
                IsBranchOffline = GetSystemValue("SyncOffLineProcessing", 0) == 1;

                object id = ExecuteCommandScalar(DBConnection, DBTransaction, "select top 1 cValue from _etblSystem where cIdentity = 'CompanyID'");

                // A NULL or missing CompanyID throws, and the catch below rewraps it with the
                // generic invalid-database message plus this text.
                if (id != null) CompanyID = id.ToString();
                else throw new EvolutionException("Could not retrieve the company ID from the Evolution database.  Please log in once to create the company ID.");
            }
            catch (Exception ex)
            {
                // Every failure, including an EvolutionException from above, becomes this message;
                // the original survives only as text.
                throw new EvolutionException("The database specified does not appear to be a valid Evolution database.  Could not detect the Evolution database version: " + ex.Message);
            }
        }

        private static void retrieveCommonDBVersion()
        {
            try
            {
                // isnull(max(...), 0) gives 0 for an empty version table, and Convert.ToInt32
                // stores that.
                CommonDBVersion =Convert.ToInt32(ExecuteCommandScalar(CommonDBConnection, null, "select isnull(max(iVersion), 0) from _etblCommonVer"));
            }
            catch (Exception ex)
            {
                // A failure is only traced at error level, and CommonDBVersion keeps its previous
                // value.
                Trace.WriteIf(traceSwitch.TraceError, "Could not retrieve common database version information. " + ex.Message);
            }
        }

        internal static String GetSystemValue(String identity, String defaultValue)
        {
            // Parameterised, so identity is sent as a value rather than spliced into the SQL text.
            SqlCommand cmd = new SqlCommand("select top 1 cValue from _etblSystem where cIdentity = @identity");
            // A null identity is sent as an empty string rather than as a NULL parameter.
            cmd.Parameters.AddWithValue("@identity", identity ?? String.Empty);
            // Runs on this thread's company connection and inside its current transaction object
            // when one is set.
            Object obj = ExecuteCommandScalar(DBConnection, DBTransaction, cmd);

            // A missing row and a NULL value both give defaultValue.
            if (obj == null || obj == DBNull.Value)
                return defaultValue;

            return obj.ToString();
        }

        internal static int GetSystemValue(string identity, int defaultValue)
        {
            int value = 0;
            // An empty string is passed as the default, so a missing value fails TryParse and
            // falls to defaultValue; e.g. "1" gives 1, while "yes" or a missing row gives
            // defaultValue.
            string intval = GetSystemValue(identity, String.Empty);
            if (Int32.TryParse(intval, out value))
                return value;
            else
                return defaultValue;
        }

        private static void retrieveCompanyBranch()
        {
            try
            {
                // The cast happens in SQL, so a non-numeric value fails on the server and is
                // rewrapped below; NULL or no row becomes 0 through Coalesce.
                int branchid = DatabaseContext.Coalesce(ExecuteCommandScalar("select cast(cValue as int) from _etblSystem where cIdentity = 'CompanyBranchID'"), 0);

                // 0 means the global head-office branch; any other number becomes that branch.
                if (branchid == 0)
                    CompanyBranch = Branch.Global;
                else
                    CompanyBranch = new Branch(branchid);

                // Assigned to the field rather than _ContextBranch, so the head-office check and
                // the defaults reload are skipped; the state-change handler reloads defaults
                // afterward.
                contextBranch = CompanyBranch;

            }
            catch (Exception ex)
            {
                throw new EvolutionException("Error retrieving company branch ID: " + ex.Message);
            }
        }
        #endregion

        #region ConnectionMembers

        /// <summary>
        /// Whether the state-less connection is open.
        /// </summary>
        public static bool IsConnectionOpen
        {
            get
            {
                // True only in the Open state; Connecting, Broken or Closed all read false.
                return DBConnection != null && DBConnection.State == ConnectionState.Open;
            }
        }

        /// <summary>
        /// Whether the common database connection is open.
        /// </summary>
        public static bool IsCommonConnectionOpen
        {
            get
            {
                return (commonDBConnection != null && commonDBConnection.State == ConnectionState.Open);
            }
        }

        /// <summary>
        /// Whether a database transaction is currently pending on the state-less connection.
        /// </summary>
        public static bool IsTransactionPending
        {
            get
            {
                // SqlTransaction.Connection becomes null once the transaction commits or rolls
                // back, so a finished transaction reads as not pending even though dbTransaction
                // still references it.
                return dbTransaction != null && dbTransaction.Connection != null;
            }
        }

        /// <summary>
        /// Whether a database transaction is currently pending on the common database connection.
        /// </summary>
        public static bool IsCommonTransactionPending
        {
            get
            {
                // Same rule as IsTransactionPending, applied to the common database transaction.
                return commonDBTransaction != null && commonDBTransaction.Connection != null;
            }
        }

        /// <summary>
        /// Per-thread flag read only by RequireTransaction, where false switches that check off.
        /// </summary>
        internal static bool IsTransactionRequired
        {
            get
            {
                return isTransactionRequired ?? true;
            }
            set
            {
                isTransactionRequired = value;
            }
        }

        #endregion

        #region Data Access Methods
        /// <summary>
        /// Executes a SQL command and returns the first result as an object.  This should be used when executing
        /// single-value scalar queries such as a count(*).
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <param name="sql">The SQL to execute.</param>
        /// <returns>The first object of the resultset.   If the resultset was empty, then null is returned.</returns>
        /// <returns></returns>
        public static object ExecuteCommandScalar(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            // The new command gets its connection, timeout and transaction in the overload it
            // calls.
            return ExecuteCommandScalar(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Executes a SQL command and returns the first result as an object.  This should be used when executing
        /// single-value scalar queries such as a count(*).
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        /// <returns>The first object of the resultset.   If the resultset was empty, then null is returned.</returns>
        public static object ExecuteCommandScalar(SqlCommand cmd)
        {
            // Uses this thread's company connection and its current transaction object.
            return ExecuteCommandScalar(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the first result as an object.  This should be used when executing
        /// single-value scalar queries such as a count(*).
        /// </summary>
        /// <param name="sql">The SQL to execute on the connected database.</param>
        /// <returns>The first object of the resultset.   If the resultset was empty, then null is returned.</returns>
        public static object ExecuteCommandScalar(string sql)
        {
            // CreateCommand ties the command to DBConnection; with no connection on this thread
            // this line throws NullReferenceException.
            SqlCommand cmd = DBConnection.CreateCommand();
            cmd.CommandText = sql;
            return ExecuteCommandScalar(cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the number of records affected.
        /// </summary>
        /// <param name="sql">The SQL to execute on the connected database.</param>
        /// <returns>The number of records affected by this command.</returns>
        public static object ExecuteCommandNonQuery(string sql)
        {
            // Returns the affected-row count boxed as object rather than int.
            SqlCommand cmd = DBConnection.CreateCommand();
            cmd.CommandText = sql;
            return ExecuteCommandNonQuery(cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the first result as an object.  This should be used when executing
        /// single-value scalar queries such as a count(*).
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="cmd">The command to execute.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <returns>The first object of the resultset.   If the resultset was empty, then null is returned.</returns>
        /// <returns></returns>
        public static object ExecuteCommandScalar(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            // Overwrites any Connection and CommandTimeout the caller set on cmd, so the command
            // always runs with DefaultCommandTimeout.
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;
            Object scalar = null;
            // A null transaction leaves any transaction already set on cmd untouched.
            if (transaction != null)
                cmd.Transaction = transaction;

            scalar = cmd.ExecuteScalar();
            // ExecuteScalar returns null for no rows and DBNull.Value for a NULL first column;
            // both come back as null here, so callers can't tell them apart.
            return (scalar == System.DBNull.Value) ? null : scalar;
        }


        /// <summary>
        /// Executes a SQL command and returns the first row of the result set as a datarow object
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="cmd">The command to execute.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <returns>The first row of the result set.   If the resultset was empty, then null is returned.</returns>
        /// <returns></returns>
        public static DataRow ExecuteCommandSingleRow(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            // Fills a whole DataTable, so every row the query yields is read even though only the
            // first is returned; an empty result returns null.
            DataRow returnRow = null;

            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;

            if (transaction != null)
                cmd.Transaction = transaction;

            // SqlDataAdapter.Fill opens a closed connection and closes it again afterwards, which
            // on the company connection raises StateChange and its cache flush.
            SqlDataAdapter adapter = new SqlDataAdapter(cmd);

            DataTable dt = new DataTable();
            adapter.Fill(dt);

            // The returned row still belongs to dt, so its Table gives the result's columns.
            if (dt.Rows.Count > 0)
                returnRow = dt.Rows[0];

            return returnRow;
        }

        /// <summary>
        /// Executes a SQL command and returns the affected rows.
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="cmd">The command to execute.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <returns>The number of rows affected.</returns>
        public static int ExecuteCommandNonQuery(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;

            if (transaction != null)
                cmd.Transaction = transaction;

            // For SELECT statements ExecuteNonQuery returns -1; inserts, updates and deletes
            // return their row counts.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Executes a SQL command and returns the affected rows.
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="cmd">The command to execute.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <returns>The number of rows affected.</returns>
        public static int ExecuteCommandNonQuery(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            // Wraps the text in a new command that the overload it calls binds to the given
            // connection and transaction.
            return ExecuteCommandNonQuery(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Executes a SQL command and returns the first result as a data row object.
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <param name="sql">The SQL to execute.</param>
        /// <returns>The first row of the resultset.   If the resultset was empty, then null is returned.</returns>
        public static DataRow ExecuteCommandSingleRow(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            // Wraps the text in a new command; an empty result still returns null.
            return ExecuteCommandSingleRow(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Executes a SQL command and returns the first result.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        /// <returns>The first row of the resultset.   If the resultset was empty, then null is returned.</returns>
        public static DataRow ExecuteCommandSingleRow(SqlCommand cmd)
        {
            // Binds to this thread's company connection and current transaction object.
            return ExecuteCommandSingleRow(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the first result as a data row object.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        /// <returns>The first row of the resultset.   If the resultset was empty, then null is returned.</returns>
        public static DataRow ExecuteCommandSingleRow(string cmd)
        {
            // Wraps the text in a new command bound later to this thread's connection and
            // transaction.
            return ExecuteCommandSingleRow(new SqlCommand(cmd));
        }

        /// <summary>
        /// Executes a SQL command and returns the resultset as a data table object.
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="cmd">The command to execute.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <returns>The data table result set.</returns>
        public static DataTable ExecuteCommandDataTable(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            // Always returns a new table and never null; a query with no rows gives a table with
            // zero rows.
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;
            DataTable dt = new DataTable();

            if (transaction != null)
                cmd.Transaction = transaction;

            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Executes a SQL command and returns the resultset as a data table object.
        /// </summary>
        /// <param name="transaction">Assign a transaction object for the command or null.</param>
        /// <param name="connection">The database connection on which to execute the command.</param>
        /// <param name="sql">The SQL to execute.</param>
        /// <returns>The data table result set.</returns>
        public static DataTable ExecuteCommandDataTable(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            // Wraps the text in a new command for the overload above.
            return ExecuteCommandDataTable(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Executes a SQL command and returns the resultset as a data table object.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        /// <returns>The data table result set.</returns>
        public static DataTable ExecuteCommandDataTable(SqlCommand cmd)
        {
            // Binds to this thread's company connection and current transaction object.
            return ExecuteCommandDataTable(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the affected rows.
        /// </summary>
        /// <param name="cmd">The command to execute.</param>
        /// <returns>The number of rows affected.</returns>
        public static int ExecuteCommandNonQuery(SqlCommand cmd)
        {
            // Binds to this thread's company connection and current transaction object.
            return ExecuteCommandNonQuery(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Executes a SQL command and returns the resultset as a data table object.
        /// </summary>
        /// <param name="sql">The SQL to execute.</param>
        /// <returns>The data table result set.</returns>
        public static DataTable ExecuteCommandDataTable(string sql)
        {
            // Text is wrapped in a new command and run on this thread's company connection.
            return ExecuteCommandDataTable(new SqlCommand(sql));
        }

        /// <summary>
        /// The number of users this logged in agent is permitted to register.
        /// </summary>
        public static int RegisteredUsers
        {
            get
            {
                // Read from RegistrationUtil on each access; nothing here revalidates the licence.
                return RegistrationUtil.NumUsers;
            }
        }
        /// <summary>
        /// The date that this product license expires.
        /// </summary>
        public static DateTime ExpiryDate
        {
            get
            {
                // Read from RegistrationUtil on each access, like RegisteredUsers.
                return RegistrationUtil.ExpiryDate;
            }
        }

        /// <summary>
        /// Returns wheter a module is licensed or not.
        /// </summary>
        /// <param name="module"></param>
        /// <returns></returns>
        public static bool IsModuleActive(Common.Registration.ModuleRegistration.Module module)
        {
            // Linear scan that returns true at the first registered module equal to module; an
            // empty list gives false.
            foreach (Common.Registration.ModuleRegistration.Module mod in RegistrationUtil.ModulesRegistered)
            {
                if (mod == module) return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an integer value if the input value is not null/DBNull or returns default value provided;
        /// </summary>
        /// <param name="value">Object or variable that could potentially be null.</param>
        /// <param name="defaultVal">Default value to be used if object is null</param>
        /// <returns></returns>
        internal static Int32 Coalesce(Object value, Int32 defaultVal)
        {
            // Null, DBNull, or an INullable whose IsNull is true such as SqlInt32.Null, gives defaultVal;
            // anything else goes through Convert.ToInt32, e.g. 5L gives 5 and "7" gives 7.
            if ((value == null) || (value is DBNull) || ((value is INullable) && ((INullable)value).IsNull))
            {
                return defaultVal;
            }
            else
                return Convert.ToInt32(value);

        }

        /// <summary>
        /// Returns an integer value if the input value is not null/DBNull or returns default value provided;
        /// </summary>
        /// <param name="value">Object or variable that could potentially be null.</param>
        /// <param name="defaultVal">Default value to be used if object is null</param>
        internal static Int32 Coalesce(SqlInt32 value, Int32 defaultVal)
        {
            // SqlInt32 is a struct, so only its own IsNull decides; e.g. SqlInt32.Null with
            // default 0 gives 0, and SqlInt32 4 gives 4.
            if(value.IsNull)
                return defaultVal;

            return value.Value;
        }

        /// <summary>
        /// Returns a string value if the input value is not null/DBNull or returns default value provided;
        /// </summary>
        /// <param name="value">Object or variable that could potentially be null.</param>
        /// <param name="defaultVal">Default value to be used if object is null</param>
        /// <returns></returns>
        internal static String Coalesce(Object value, String defaultVal)
        {
            // Only a C# null gives defaultVal; every other object, SQL null types included, goes
            // through its own ToString.
            if (value == null)
            {
                return defaultVal;
            }
            else
                return value.ToString();

        }
        #endregion
    }
}
