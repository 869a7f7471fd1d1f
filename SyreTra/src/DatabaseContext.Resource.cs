using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Data;
using SyreTra;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Sql;

namespace SyreTra
{
    /// <summary>
    /// Provides static fields and methods useful for maintaining a database connection.
    /// </summary>
    public static class DatabaseContext
    {
        /// <summary>
        /// The default name of the database used by the business object framework.
        /// </summary>
        const string COMMON_DB_DEFAULT_NAME = "EvolutionCommon";

        /// <summary>
        /// The version of the database schema that this framework is intended to work with.
        /// </summary>
        const string INTENDED_EVOLUTION_VERSION = "12";

        /// <summary>
        /// The value assigned to our knowledge of the current database version before we have connected to one.
        /// </summary>
        const string UNKNOWN_EVOLUTION_VERSION = "[Unknown]";

        /// <summary>
        /// The value assigned to our knowledge of the current company before we have connected to one.
        /// </summary>
        const string UNKNOWN_EVOLUTION_COMPANY = "[Unknown]";


        // [private static fields]
        #region private static fields
        /// <summary>
        /// Stores the current DB connection.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection connection = null;

        /// <summary>
        /// Stores the current DB connection to the common database.
        /// </summary>
        [ThreadStatic]
        private static SqlConnection commonDBConnection = null;

        /// <summary>
        /// Stores the current DB transaction.
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction dbTransaction = null;

        /// <summary>
        /// Stores the current DB transaction connected to the common database.
        /// </summary>
        [ThreadStatic]
        private static SqlTransaction commonDBTransaction = null;

        /// <summary>
        /// Determines whether the framework requires that database operations be performed within a transaction in order to function properly.
        /// </summary>
        [ThreadStatic]
        private static bool isTransactionRequired = true;

        /// <summary>
        /// True once isTransactionRequired has been assigned on the current thread.
        /// </summary>
        [ThreadStatic]
        private static bool isTransactionRequiredSet;



        /// <summary>
        /// Determines whether the specified branch is considered 'Offline'.
        /// </summary>
        [ThreadStatic]
        private static bool isBranchOffline = false;

        /// <summary>
        /// Gets whether or not the specified branch is considered 'Offline'.
        /// </summary>
        public static bool IsBranchOffline { get { return isBranchOffline; } private set { isBranchOffline = value; } }



        /// <summary>
        /// The number of seconds to set all command timeouts to use in SDK operations.
        /// </summary>
        [ThreadStatic]
        private static int defaultCommandTimeout = 30;

        /// <summary>
        /// True once defaultCommandTimeout has been assigned on the current thread.
        /// </summary>
        [ThreadStatic]
        private static bool defaultCommandTimeoutSet;

        /// <summary>
        /// Stores the current trace switch for the framework.
        /// </summary>
        private static TraceSwitch traceSwitch = new TraceSwitch("EvolutionTraceSwitch", "SyreTra API Trace Switch", "Verbose");

        /// <summary>
        /// Stores the name of the company for the current database connection
        /// </summary>
        private static string evolutionDatabaseCompanyName = UNKNOWN_EVOLUTION_COMPANY;

        /// <summary>
        /// Stores the branch information for the current context, or null if terminal is head office.
        /// </summary>
        private static Branch contextBranch = null;

        /// <summary>
        /// Stores information for the current user logged into Evolution, used to track users on audit transactions.
        /// </summary>
        private static Agent currentAgent = null;

        /// <summary>
        /// Used to quickly return dates marked as belonging to the open period in the current database connection.  This list is flushed when a transaction begins or the current agent changes.
        /// </summary>
        internal static List<DateTime> OpenPeriodDateCache = new List<DateTime>();
        #endregion
        // [end: private static fields]        


        // [public properties / methods]
        #region public properties & methods

        /// <summary>
        /// Gets or sets the current trace level to one of the following options, which are in descending order of severity: TraceLevel.Error, TraceLevel.Warning, TraceLevel.Info, TraceLevel.Verbose.
        /// </summary>
        internal static TraceSwitch TraceSwitch { get { return traceSwitch; } }

        /// <summary>
        /// Sets the current trace level to one of the following options, which are in descending order of severity: TraceLevel.Error, TraceLevel.Warning, TraceLevel.Info, TraceLevel.Verbose.
        /// </summary>
        /// <param name="traceLevel">The trace level to apply.</param>
        public static void TraceLevel(TraceLevel traceLevel)
        {
            // The switch is shared by all threads, so changing the level affects tracing
            // everywhere.
            traceSwitch.Level = traceLevel;
        }
        #endregion
        // [end: public properties / methods]

        #region Default Control Properties

        /// <summary>
        /// Gets or sets the number of seconds to set all command timeouts to use in SDK operations.
        /// </summary>
        public static int DefaultCommandTimeout
        {
            get
            {
                return defaultCommandTimeoutSet ? defaultCommandTimeout : 30;
            }
            set
            {
                // No range check is applied. The value is copied onto every command, and ADO.NET
                // treats a command timeout of 0 as no limit.
                if (DefaultCommandTimeout == value)
                    return;

                defaultCommandTimeout = value;
                defaultCommandTimeoutSet = true;
            }
        }

        #endregion

        /// <summary>
        /// Initialises the database context (private variables) and other static variables
        /// </summary>
        static DatabaseContext()
        {
            // CurrentDatabaseVersion is not thread-static, so every thread sees the same version
            // string.
            CurrentDatabaseVersion = UNKNOWN_EVOLUTION_VERSION;
        }

        /// <summary>
        /// Initialises this class.  This provides additional security so that a valid connection and license key is set.
        /// </summary>
        /// <param name="connectionString">The full database connection string required to connect to the Evolution database.</param>
        /// <param name="commonConnectionString">The full database connection string required to connect to the EvolutionCommon database.</param>
        /// <param name="serialNumber">The SyreTra serial number for the current database.</param>
        /// <param name="authKey">The SyreTra authorization key for the Serial Number.</param>
        public static void Initialise(string connectionString, string commonConnectionString, string serialNumber, string authKey)
        {
            // The order is fixed. SetLicense throws unless the common connection is open, and
            // CreateConnection throws until the license has been validated.
            CreateCommonDBConnection(commonConnectionString);
            SetLicense(serialNumber, authKey);
            CreateConnection(connectionString);
        }

        /// <summary>
        /// Initialises this class.  This provides additional security so that a valid connection and license key is set.
        /// </summary>
        /// <param name="database">The name of the Evolution database to connect to.</param>
        /// <param name="server">The name of the SQL Server instance hosting the Evolution database.</param>
        /// <param name="commonDatabase">The name of the EvolutionCommon database to connect to.</param>
        /// <param name="user">The Windows username or SQL Server login name of the user connecting to the database.</param>
        /// <param name="password">The password for the username or login name specified.</param>
        /// <param name="serialNumber">The SyreTra serial number for the current database.</param>
        /// <param name="authKey">The SyreTra authorization key for the Serial Number.</param>
        public static void Initialise(string database, string commonDatabase, string server, string user, string password, string serialNumber, string authKey)
        {
            // An empty user selects Windows authentication, and any other value selects SQL
            // authentication. A null user throws NullReferenceException here before anything is
            // opened.
            CreateCommonDBConnection(server, commonDatabase, user, password, user.Length == 0);
            SetLicense(serialNumber, authKey);
            CreateConnection(server, database, user, password, user.Length == 0);
        }

        /// <summary>
        /// Initialises this class.  This provides additional security so that a valid connection and license key is set.
        /// </summary>
        /// <param name="database">The name of the Evolution database to connect to.</param>
        /// <param name="server">The name of the SQL Server instance hosting the Evolution database.</param>
        /// <param name="user">The Windows username or SQL Server login name of the user connecting to the database.</param>
        /// <param name="password">The password for the username or login name specified.</param>
        /// <param name="serialNumber">The SyreTra serial number for the current database.</param>
        /// <param name="authKey">The SyreTra authorization key for the Serial Number.</param>
        public static void Initialise(string database, string server, string user, string password, string serialNumber, string authKey)
        {
            // Uses the common database name "EvolutionCommon" on the same server and with the same
            // credentials as the company database.
            CreateCommonDBConnection(server, COMMON_DB_DEFAULT_NAME, user, password, user.Length == 0);
            SetLicense(serialNumber, authKey);
            CreateConnection(server, database, user, password, user.Length == 0);
        }

        /// <summary>
        /// Gets a reference to the current database connection.
        /// </summary>
        public static SqlConnection DBConnection
        {
            get
            {
                return connection;
            }
        }

        /// <summary>
        /// Gets a reference to the current database connection for the EvolutionCommon database.
        /// </summary>
        public static SqlConnection CommonDBConnection
        {
            get
            {
                return commonDBConnection;
            }
        }

        /// <summary>
        /// Gets a reference to the current database transaction.  Returns null if no transaction is pending.
        /// </summary>
        public static SqlTransaction DBTransaction
        {
            get
            {
                return dbTransaction;
            }
        }

        /// <summary>
        /// Gets a reference to the current database transaction for the EvolutionCommon database.  Returns null if no transaction is pending.
        /// </summary>
        public static SqlTransaction CommonDBTransaction
        {
            get
            {
                return commonDBTransaction;
            }
        }

        /// <summary>
        /// Connects to the specified database using the full connection string.
        /// </summary>
        /// <param name="connectionString">The full database connection string.</param>
        public static void CreateConnection(string connectionString)
        {
            // License validation must already have succeeded. In practice that means SetLicense,
            // and SetLicense in turn needs the common connection open first.
            if (SyreTra.Internal.EvoSqlApiBase.Legit == false)
            {
                throw new EvolutionException("Please call SetLicense with a valid license key before attempting to create a database connection.");
            }

            // Compares against the stored string, which already carries any ";", Application Name
            // and Workstation ID added on an earlier call. A raw input that lacked them will not
            // match, and the connection is closed and reopened.
            if (DBConnection != null && DBConnection.ConnectionString == connectionString)
            {
                return;
            }                

            if (DBConnection == null)
            {
                connection = new SqlConnection();
                // The handler is attached only when the connection object is first created. Later
                // calls reuse the same object, so it is never attached twice. Every Open and Close
                // from then on flushes and reloads the module defaults.
                DBConnection.StateChange += new StateChangeEventHandler(dbConnection_StateChange);
            }

            if (DBConnection.State != ConnectionState.Closed)
                DBConnection.Close();
            
            // The trailing ";" lets the keys below be appended as new pairs. For example,
            // "Server=a;Database=b" becomes "Server=a;Database=b;Application Name=SyreTra
            // SDK;Workstation ID=HOST;".
            if (!Utils.LastCharString(connectionString, 1).Equals(";"))
                connectionString += ";";
            

            // Whole-string, case-insensitive comparison. Any string other than exactly this text
            // receives the added keys.
            if (string.Compare("Context Connection=true;", connectionString, true) != 0)
            {
                // Only checks whether the key text appears anywhere in the string. A value the
                // caller already supplied is kept as it is.
                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Application Name=",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    connectionString += "Application Name=SyreTra SDK;";

                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Workstation ID=",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    connectionString += "Workstation ID=" + System.Environment.MachineName + ";";

                DBConnection.ConnectionString = connectionString;
            }
            else
            {
                DBConnection.ConnectionString = connectionString;
            }

            Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "Attempting DBConnection.Open() to data source " + DBConnection.DataSource + ", database " + DBConnection.Database);
            DBConnection.Open();
            // This must follow Open(). The StateChange handler runs during Open() and fills
            // CurrentDatabaseVersion, which checkVersion then reads.
            checkVersion();
            CommitLogin();
            // Reset precision for new connection
            Defaults.GET_EXCHANGE_RATE_PRECISION();
        }

        /// <summary>
        /// Compares only the major and minor parts. The stored current version holds just the major
        /// number as text, so a database whose application version has major 12 is stored as "12",
        /// equals "12", and skips the detailed check. A mismatch throws after the connection is
        /// already open, and the connection is left open.
        /// </summary>
        private static void checkVersion()
        {
            if (CurrentDatabaseVersion != CompatibleDatabaseVersion)
            {
                EvolutionVersion current = new EvolutionVersion(CurrentDatabaseVersion);
                EvolutionVersion rqd = new EvolutionVersion(CompatibleDatabaseVersion);

                if (current.Major != rqd.Major || current.Minor != rqd.Minor) //Build doesnt matter much
                    throw new EvolutionException("Database incompatible: This version of the SyreTra SDK is intended for use with product version {0} while the database ({1}) is at version {2}.",
                                                    CompatibleDatabaseVersion, DBConnection.Database, CurrentDatabaseVersion );
            }
        }

        /// <summary>
        /// Connects to the Evolution database using Windows or SQL authentication at the specified server on the default port.
        /// </summary>
        /// <param name="server">The hostname/address of the SQL Server instance to connect to.</param>
        /// <param name="database">The name of the Evolution database to connect to.</param>
        public static void CreateConnection(string server, string database)
        {
            CreateConnection(server, database, string.Empty, string.Empty, true);
        }

        /// <summary>
        /// Connects to the specified database using Windows or SQL authentication.
        /// </summary>
        /// <param name="server">The hostname/address of the SQL Server instance to connect to.</param>
        /// <param name="database">The name of the Evolution database to connect to.</param>
        /// <param name="login">The Windows username or SQL Server login name of the user connecting to the database.</param>
        /// <param name="password">The password for the username or login name specified.</param>
        /// <param name="trustedAuth">Specify true to use Windows authentication, or false to use SQL Authentication.</param>
        public static void CreateConnection(string server, string database, string login, string password, bool trustedAuth)
        {
            StringBuilder b = new StringBuilder();
            b.AppendFormat("data source={0};", server);
            b.AppendFormat("initial catalog={0};", database);
            
            if (trustedAuth)
            {
                b.Append("integrated security=SSPI;");
            }
            else
            {                
                System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(b, "user", login);
                b.Append(";");
                System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(b, "password", password);
                b.Append(";");
                // Only SQL-authentication strings get a Connection Timeout. It reuses the command
                // timeout value, so 30 seconds by default.
                b.Append(string.Format("Connection Timeout={0};", DefaultCommandTimeout));
            }
            
            CreateConnection(b.ToString());
        }

        /// <summary>
        /// Connects to the standard EvolutionCommon database using Windows authentication on the default SQL Server.
        /// </summary>
        public static void CreateCommonDBConnection()
        {
            CreateCommonDBConnection("Initial Catalog=EvolutionCommon;Integrated Security=SSPI");
        }

        /// <summary>
        /// Creates a connection to the common database using the full database connection string.
        /// </summary>
        /// <param name="connectionString">The full database connection string to the EvolutionCommon database.</param>
        public static void CreateCommonDBConnection(string connectionString)
        {
            // A new connection object is created here without a StateChange handler, so opening or
            // closing the common connection does not reload defaults.
            if (commonDBConnection == null)
            {
                commonDBConnection = new SqlConnection();
            }
            else if (commonDBConnection.ConnectionString == connectionString)
            {
                return;
            }

            if (commonDBConnection != null && commonDBConnection.State != ConnectionState.Closed)
                commonDBConnection.Close();

            if (!Utils.LastCharString(connectionString, 1).Equals(";"))
                connectionString += ";";

            if (string.Compare("Context Connection=true;", connectionString, true) != 0)
            {
                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Application Name=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    connectionString += "Application Name=SyreTra SDK;";

                if (!System.Text.RegularExpressions.Regex.IsMatch(connectionString, "Workstation ID=", System.Text.RegularExpressions.RegexOptions.IgnoreCase))
                    connectionString += "Workstation ID=" + System.Environment.MachineName + ";";

                commonDBConnection.ConnectionString = connectionString;
            }
            else
            {
                commonDBConnection.ConnectionString = connectionString;
            }

            Trace.WriteLineIf(TraceSwitch.TraceVerbose, "Attempting commonDBConnection.Open() to data source " + commonDBConnection.DataSource + ", database " + commonDBConnection.Database);
            commonDBConnection.Open();
            // Failures here are traced and swallowed, so CommonDBVersion keeps whatever value it
            // had before.
            retrieveCommonDBVersion();
            // force reload of modules registered, used to filter out business objects without a cooresponding evolution module registration.
            SyreTra.Internal.RegistrationUtil.ModulesRegistered = null;
        }

        /// <summary>
        /// Connects to the EvolutionCommon database using Windows or SQL authentication at the specified server.
        /// </summary>
        /// <param name="server">The hostname/address of the SQL Server instance to connect to.</param>
        /// <param name="database">The name of the EvolutionCommon database to connect to.</param>
        /// <param name="login">The Windows username or SQL Server login name of the user connecting to the database.</param>
        /// <param name="password">The password for the username or login name specified.</param>
        /// <param name="trustedAuth">Specify true to use Windows authentication, or false to use SQL Authentication.</param>
        public static void CreateCommonDBConnection(string server, string database, string login, string password, bool trustedAuth)
        {
            StringBuilder b = new StringBuilder();
            b.AppendFormat("data source={0};", server);
            b.AppendFormat("initial catalog={0};", database);
            
            if (trustedAuth)
            {
                b.Append("integrated security=SSPI;");
            }
            else
            {
                System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(b, "user", login);
                b.Append(";");
                System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(b, "password", password);
                b.Append(";");
                // Same rule as the company connection: the timeout is only added for SQL
                // authentication.
                b.Append(string.Format("Connection Timeout={0};", DefaultCommandTimeout));
            }
            
            CreateCommonDBConnection(b.ToString());
        }

        /// <summary>
        /// Sets the Evolution serial number and the authorisation key issued by Pastel.  You will not be able to make a database connection until the valid serial number and authorisation key have been set.
        /// </summary>
        /// <param name="serialNumber">The SyreTra serial number for the current database.</param>
        /// <param name="authKey">The SyreTra authorization key for the Serial Number.</param>
        public static void SetLicense(string serialNumber, string authKey)
        {
            // EvolutionExceptions pass through with their own message. Any other failure is
            // rewrapped, keeping only its message text.
            try
            {
                if (IsCommonConnectionOpen == false)
                {
                    throw new EvolutionException("Please open a connection to the common database before calling SetLicense.");
                }                   

                if (string.IsNullOrEmpty(serialNumber))
                {
                    throw new EvolutionException("The Serial Number cannot be blank.");
                }

                // The serial number is stored upper-cased, so a lower-case input validates the
                // same way. The key is stored unchanged.
                SyreTra.Internal.EvoSqlApiBase.LicenseCode = serialNumber.ToUpper();
                SyreTra.Internal.EvoSqlApiBase.LicenseKey = authKey;
                SyreTra.Internal.EvoSqlApiBase.ValidateLicense();
            }
            catch (EvolutionException sdkEx) { throw sdkEx; }
            catch (Exception e)
            {
                throw new EvolutionException("An error occurred while setting the serial number and license key: " + e.Message);
            }
        }

        /// <summary>
        /// Logs the login with Pastel if the IsStatsDisabled usersetting is set to false and the connection strings point to an EvolutionCommon database and that database is found to have authorised the outlet serial number.
        /// </summary>
        private static void CommitLogin()
        {
            // Runs only when both connections are open and statistics are enabled. ValidateLicense
            // comes last, so thanks to short-circuiting it is called again only when every earlier
            // condition holds.
            if (IsCommonConnectionOpen && IsConnectionOpen && Defaults.IsStatsDisabled() == false && string.IsNullOrEmpty(SyreTra.Internal.EvoSqlApiBase.LicenseCode) == false 
                && string.IsNullOrEmpty(SyreTra.Internal.EvoSqlApiBase.LicenseKey) == false && SyreTra.Internal.EvoSqlApiBase.ValidateLicense())
            {
                LogStatistics log = new LogStatistics(StatLogType.Login);
                log.Post();
            }
        }

        /// <summary>
        /// Throws an exception if the context is met.  Used in conjuctions with IsTransactionRequired.
        /// </summary>
        /// <param name="message">The exception message.</param>
        internal static void RequireTransaction(string message)
        {
            if (IsTransactionRequired && !IsTransactionPending)
            {
                throw new EvolutionException(message);
            }
        }

        /// <summary>
        /// Initiates a database transaction. This must be performed before calling commit or rollback.
        /// </summary>
        /// <returns>True if a new transaction has been created, false if a transaction of the same scope was already in progress.</returns>
        public static bool BeginTran()
        {
            // Transactions do not nest. A second call while one is pending returns false, so only
            // the caller that got true should commit or roll back.
            if (!IsTransactionPending)
            {
                if (DBConnection == null)                
                    throw new EvolutionException("Cannot begin a transaction before the connection is initialised.  Call CreateConnection first.");

                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "BEGIN TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);

                // The transaction session is initialised and the open-period cache cleared only
                // when a new transaction actually starts.
                dbTransaction = DBConnection.BeginTransaction();
                Defaults.InitTranSession();
                OpenPeriodDateCache.Clear();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Initiates a database transaction, for the connection to the EvolutionCommon database. This must be performed before calling commit or rollback.
        /// </summary>
        /// <returns>True if a new transaction has been created for the common database, false if a transaction of the same scope was already in progress.</returns>
        public static bool BeginTranCommon()
        {
            // The common transaction is independent of the company one. Committing or rolling back
            // either one leaves the other pending.
            if (!IsCommonTransactionPending)
            {
                if (CommonDBConnection == null)  
                    throw new EvolutionException("Cannot begin a transaction before the connection is initialised.  Call CreateConnection first.");
                
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "BEGIN TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);

                commonDBTransaction = CommonDBConnection.BeginTransaction();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Commits to the database any actions taken since the last call to BeginTran.
        /// </summary>
        /// <returns>True if the actions were committed using a transaction, false if the required actions could not be performed due to lack of a pending transaction.</returns>
        public static bool CommitTran()
        {
            // Pending means the SqlTransaction still has a Connection. ADO.NET clears it after
            // Commit or Rollback, so the same object reads as finished without being reset to
            // null.
            if (IsTransactionPending)
            {
                // The batch balance is checked before the commit. If the check throws, the
                // transaction stays pending and can still be rolled back.
                Defaults.CheckBatchBalance();
                Defaults.AuditMgr.SetDirty(false);
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "COMMIT TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                DBTransaction.Commit();
                // The transaction session is reset only after a successful commit.
                Defaults.ResetTranSession();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Commits to the EvolutionCommon database any actions taken since the last call to BeginTranCommon.
        /// </summary>
        /// <returns>True if the actions were committed using a transaction, false if the required actions could not be performed due to lack of a pending transaction.</returns>
        public static bool CommitTranCommon()
        {
            if (IsCommonTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "COMMIT TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                CommonDBTransaction.Commit();
                return true;
            }
            return false;
        }


        /// <summary>
        /// Instructs the database to rollback any actions taken since the last call to BeginTran.
        /// </summary>
        /// <returns>True if the actions were discarded using a rollback, false if no rollback was performed due to lack of a pending transaction.</returns>
        public static bool RollbackTran()
        {
            // Marks the audit manager dirty even when no transaction is pending, and even if the
            // rollback call itself fails.
            if (Defaults.AuditMgr!=null)
                Defaults.AuditMgr.SetDirty(true);

            // Rollback does not call ResetTranSession. Only CommitTran does.
            if (IsTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "ROLLBACK TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                DBTransaction.Rollback();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Instructs the EvolutionCommon database to rollback any actions taken since the last call to BeginTranCommon.
        /// </summary>
        /// <returns>True if the actions were discarded using a rollback, false if no rollback was performed due to lack of a pending transaction.</returns>
        public static bool RollbackTranCommon()
        {
            if (IsCommonTransactionPending)
            {
                Trace.WriteLineIf(Defaults.TraceSwitch.TraceVerbose, "ROLLBACK TRAN on thread " + System.Threading.Thread.CurrentThread.ManagedThreadId);
                CommonDBTransaction.Rollback();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Used by SDK objects to reserve a new batch for audit transactions, as needed
        /// </summary>
        /// <returns>True if a new batch number was reserved for a pending transaction that made use of BeginTran to start audit transactions, false if not</returns>
        internal static bool IncrementAuditNumber()
        {
            // Without an audit manager, no batch is started and false is returned.
            if (Defaults.AuditMgr != null)
            {
                // The new batch is started before the dirty flag is cleared.
                Defaults.StartNewBatch();
                Defaults.AuditMgr.SetDirty(false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Property event handler.  This event is triggered whenever a connection to the Evolution database is opened or closed.
        /// </summary>
        private static void dbConnection_StateChange(object sender, StateChangeEventArgs e)
        {
            Defaults.FlushModuleDefaults();
            SyreTra.Internal.RecordCacheManager.Clear();

            // If the connection was opened, re-load the various templates and defaults:
            if (e.CurrentState == ConnectionState.Open)
            {
                retrieveEvolutionVersion();
                retrieveCompanyBranch();
            }
            Defaults.ReloadModuleDefaults();
        }

        #region Connection Properties

        /// <summary>
        /// Returns the version of the SyreTra database that the current version of this SDK was designed to work with.
        /// </summary>
        public static string CompatibleDatabaseVersion { get { return INTENDED_EVOLUTION_VERSION; } }
        
        /// <summary>
        /// Returns the version of the currently connected SyreTra database, or "[Unknown]" if you have not connected to a database.
        /// </summary>
        public static string CurrentDatabaseVersion { get; internal set; }
        
        /// <summary>
        /// Returns the version of the EvolutionCommon database, or 0 if the common database is not connected.
        /// </summary>
        public static int CommonDBVersion { get; internal set; }
        
        /// <summary>
        /// Returns the name of the company for the currently connected SyreTra database, or "[Unknown]" if you have not connected to a database.
        /// </summary>
        public static string CompanyName { get { return evolutionDatabaseCompanyName; } }
        
        /// <summary>
        /// Returns the ID of the company for the currently connected SyreTra database, or "[Unknown]" if you have not connected to a database.
        /// </summary>
        public static string CompanyID { get; internal set; }
        
        /// <summary>
        /// Returns the head-office branch of the SyreTra database that the current connection refers to, or null if there is no valid connection.
        /// </summary>
        public static Branch CompanyBranch { get; private set; }
        
        /// <summary>
        /// Returns the branch of the SyreTra database that the current connection refers to, or null if the terminal is connected to head-office.
        /// It is highly recommended that you use SetBranchContext to easily set the current branch context.  You cannot set the current branch context if the connected outlet is not a head-office outlet.
        /// </summary>
        public static Branch _ContextBranch
        {
            get
            {
                return contextBranch;
            }
            internal set
            {
                // Reads CompanyBranch, which is null until a company connection has been opened,
                // so this setter needs a connection first. A non-global company may only set its
                // own branch.
                if (!CompanyBranch.IsGlobal && value!=CompanyBranch)
                {
                    throw new EvolutionException("Branch context can only bet set when processing in a head-office database.");
                }
                
                // Module defaults are reloaded only when the value changes, so setting the same
                // branch again costs nothing.
                if (contextBranch!=value)
                {
                    contextBranch = value;
                    Defaults.ReloadModuleDefaults();
                }
            }
        }

        /// <summary>
        /// Sets the current branch context to the branch matching the specified branch ID.
        /// </summary>        
        /// <param name="branchID">The unique identifier of the branch to set the context for.</param>
        public static void SetBranchContext(int branchID)
        {
            // Branch 0 maps to Branch.Global rather than to a branch record.
            if (branchID==0)
            {
                _ContextBranch = Branch.Global;
            }
            else
            {
                _ContextBranch = new Branch(branchID);
            }
        }

        /// <summary>
        /// Gets or sets information about the user logged into Evolution, used to track users on audit transactions
        /// </summary>
        public static Agent CurrentAgent
        {
            get
            {
                return currentAgent;
            }
            set
            {
                // An unsaved agent is rejected before it is stored. Changing the agent also drops
                // the cached open-period dates, which are tied to the agent.
                RecordBase.RejectUnsaved(value);
                currentAgent = value;
                OpenPeriodDateCache.Clear();
            }
        }

        internal static int CurrentAgentID
        {
            get
            {
                // With no agent set, audit records get ID 0 and the name "SDK".
                if (CurrentAgent != null)
                    return CurrentAgent.ID;
                else
                    return 0;
            }
        }

        internal static string CurrentAgentName
        {
            get
            {
                if (CurrentAgent != null)
                    return CurrentAgent.Name;
                else
                    return "SDK";
            }
        }

        /// <summary>
        /// Gets or sets the currentCheckoutGUID that Evolution uses to uniquely identify individual sessions.
        /// </summary>
        public static string CurrentCheckoutGUID { get; internal set; }

        public static EvolutionVersion GetProductVersion(SqlConnection connection)
        {
            return new EvolutionVersion(ExecuteCommandScalar(connection, null, "select cValue from _etblSystem where cIdentity = 'Ver_App'").ToString());
        }

        /// <summary>
        /// Retrieves version information about the current Evolution database, and entity information for the current connection.
        /// </summary>
        private static void retrieveEvolutionVersion()
        {
            try
            {
                // Reset first so that, if anything below throws, the version reads as "[Unknown]"
                // instead of keeping the previous database's value.
                CurrentDatabaseVersion = UNKNOWN_EVOLUTION_VERSION;
                // Keeps only the major number, as text. This is the form checkVersion compares
                // against.
                CurrentDatabaseVersion = Convert.ToString(GetProductVersion(DBConnection).Major);
                // ToString on a null result, such as an empty entities table, throws. That
                // exception is wrapped by the catch below.
                evolutionDatabaseCompanyName = ExecuteCommandScalar("select top 1 Name from entities").ToString();
                // Only the value 1 marks the branch offline. A missing or non-numeric setting
                // defaults to 0, which means online.
                IsBranchOffline = GetSystemValue("SyncOffLineProcessing", 0) == 1;
                object cmpID = ExecuteCommandScalar(DBConnection, DBTransaction, "select top 1 cValue from _etblSystem where cIdentity = 'CompanyID'");

                // Missing means no row was found or the value was NULL. ExecuteCommandScalar
                // already turns DBNull into null.
                if (cmpID != null)
                {
                    CompanyID = cmpID.ToString();
                }

                else
                    throw new EvolutionException("Could not retrieve the company ID from the Evolution database.  Please log in once to create the company ID.");
            }
            catch (Exception e)
            {
                // Every failure in the block is rewrapped, including the missing-company-ID
                // exception, so its text appears after this prefix.
                throw new EvolutionException("The database specified does not appear to be a valid Evolution database.  Could not detect the Evolution database version: " + e.Message);
            }
        }

        /// <summary>
        /// Retrieves the version of the EvolutionCommon database.
        /// </summary>
        private static void retrieveCommonDBVersion()
        {
            try
            {
                // isnull makes an empty version table read as 0.
                CommonDBVersion = Convert.ToInt32(ExecuteCommandScalar(CommonDBConnection, null,
                    "select isnull(max(iVersion), 0) from _etblCommonVer"));
            }
            catch (Exception e)
            {
                Trace.WriteIf(traceSwitch.TraceError, "Could not retrieve common database version information. " + e.Message);
            }
        }

        /// <summary>
        /// Gets a setting from system table. Scalar settings only.
        /// </summary>
        /// <param name="identity">The identity of the system setting.</param>
        /// <param name="defaultValue">The value returned if the setting is not found.</param>
        /// <returns>The setting's value, or defaultValue if it is not found.</returns>
        internal static string GetSystemValue(string identity, string defaultValue)
        {
            SqlCommand cmd = new SqlCommand("select top 1 cValue from _etblSystem where cIdentity = @identity");
            // A null identity is sent as an empty string, which matches no setting and so returns
            // defaultValue.
            cmd.Parameters.AddWithValue("@identity", (object)identity ?? string.Empty);
            object tempValue = ExecuteCommandScalar(DBConnection, DBTransaction, cmd);

            // The DBNull test repeats what ExecuteCommandScalar already does, since DBNull arrives
            // here as null.
            if (tempValue == null || tempValue == DBNull.Value)
            {
                return defaultValue;
            }
            else
            {
                return tempValue.ToString();
            }

        }

        /// <summary>
        /// Gets a setting from system table. Scalar settings only.
        /// </summary>
        /// <param name="identity">The identity of the system setting.</param>
        /// <param name="defaultValue">The value returned if the setting is not found or is not a number.</param>
        /// <returns>The setting's value, or defaultValue if it is not found or is not a number.</returns>
        internal static int GetSystemValue(string identity, int defaultValue)
        {
            int value;
            // A missing setting comes back as "", which fails to parse, so defaultValue is
            // returned. For example, "1" gives 1 and "yes" gives defaultValue.
            if (int.TryParse(GetSystemValue(identity, string.Empty), out value))
                return value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Retrieves the company branch ID.
        /// </summary>
        private static void retrieveCompanyBranch()
        {
            try
            {
                // The SQL cast throws for a non-numeric value, and the catch rewraps it. A missing
                // or NULL value becomes 0, which means head office.
                int branchID = Coalesce(ExecuteCommandScalar("select cast(cValue as int) from _etblSystem where cIdentity = 'CompanyBranchID'"), 0);

                if (branchID == 0)
                {
                    CompanyBranch = Branch.Global;                    
                }
                else
                {
                    CompanyBranch = new Branch(branchID);
                }
                // Sets the field directly instead of the property, so there is no head-office
                // check and no reload here. The StateChange handler reloads defaults right after
                // this.
                contextBranch = CompanyBranch;
            }
            catch (Exception e)
            {
                throw new EvolutionException("Error retrieving company branch ID: " + e.Message);
            }
        }
        #endregion



        #region State Properties

        /// <summary>
        /// Determines whether the framework has successfully opened a database connection.
        /// </summary>
        public static bool IsConnectionOpen 
        { 
            get 
            { 
                // Only an Open state counts. Broken, Connecting or Closed all read as false.
                return DBConnection != null && DBConnection.State == ConnectionState.Open;
            }
        }

        /// <summary>
        /// Determines whether the framework has successfully opened a database connection to the EvolutionCommon database.
        /// </summary>
        public static bool IsCommonConnectionOpen
        { 
            get 
            { 
                return commonDBConnection != null && commonDBConnection.State == ConnectionState.Open; 
            } 
        }

        /// <summary>
        /// If true, the current connection has successfully opened a transaction, and has not yet performed a commit or rollback.
        /// </summary>
        public static bool IsTransactionPending 
        { 
            get 
            { 
                return dbTransaction != null && dbTransaction.Connection != null;
            } 
        }

        /// <summary>
        /// If true, the current common database connection has successfully opened a transaction, and has not yet performed a commit or rollback.
        /// </summary>
        public static bool IsCommonTransactionPending
        { 
            get 
            { 
                return CommonDBTransaction != null && CommonDBTransaction.Connection != null; 
            } 
        }

        /// <summary>
        /// If true, all transactions must be performed after calling BeginTran to open a db connection transaction or an error will occur.
        /// </summary>
        internal static bool IsTransactionRequired { get { return isTransactionRequiredSet ? isTransactionRequired : true; } set { isTransactionRequired = value; isTransactionRequiredSet = true; } }
        #endregion
        
        #region "Execute Command Functions"

        /// <summary>
        /// Returns the value for "Field as Result" clauses from commands executed on the current connection.
        /// The first column of the first DataRow all Result Sets will be returned.  Commonly used select functions can return the value for "scope_identity()".
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="sql">The string representation of the SQL command to execute.</param>        
        /// <returns>The value for "Field as Result" clauses from commands executed on the current connection.</returns>
        public static object ExecuteCommandScalar(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            return ExecuteCommandScalar(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Returns the value for "Field as Result" clauses from commands executed on the current connection.
        /// The first column of the first DataRow all Result Sets will be returned.  Commonly used select functions can return the value for "scope_identity()".
        /// </summary>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>The value for "Field as Result" clauses from commands executed on the current connection.</returns>
        public static object ExecuteCommandScalar(SqlCommand cmd)
        {
            return ExecuteCommandScalar(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Returns the value for "Field as Result" clauses from commands executed using the single connection for this framework.
        /// The first column of the first DataRow all Result Sets will be returned.  Commonly used select functions can return the value for "scope_identity()".
        /// </summary>
        /// <param name="sql">The string representation of the SQL command to execute.</param>        
        /// <returns>The value for "Field as Result" clauses from commands executed using the single connection for this framework.</returns>
        public static object ExecuteCommandScalar(string sql)
        {
            // CreateCommand needs DBConnection, so calling this before CreateConnection throws
            // NullReferenceException.
            SqlCommand cmd = DBConnection.CreateCommand();
            cmd.CommandText = sql;
            return ExecuteCommandScalar(cmd);
        }
        
        /// <summary>
        /// Executes the specified SQL command using the single connection and transaction for this framework.
        /// Throws an exception if the command fails.
        /// </summary>
        /// <param name="sql">The string representation of the SQL command to execute.</param>
        /// <returns>The number of rows affected, boxed as an object.</returns>
        public static object ExecuteCommandNonQuery(string sql)
        {
            SqlCommand cmd = DBConnection.CreateCommand();
            cmd.CommandText = sql;
            return ExecuteCommandNonQuery(cmd);
        }

        /// <summary>
        /// Returns the value for "Field as Result" clauses from commands executed on the Connection specified.
        /// The first column of the first DataRow all Result Sets will be returned.  Commonly used select functions can return the value for "scope_identity()".
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>The value for "Field as Result" clauses from commands executed.</returns>
        public static object ExecuteCommandScalar(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            // The connection and timeout on the caller's command are always overwritten.
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;
            object retValue = null;
            // A null transaction leaves any transaction already on the command untouched.
            if (transaction != null)
                cmd.Transaction = transaction;
            retValue = cmd.ExecuteScalar();

            // DBNull is returned as null, so callers test only for null. No rows also gives null.
            if (retValue == DBNull.Value)
                return null;
            else
                return retValue; 
        }

        /// <summary>
        /// Returns the first row of results from the command specified using the Connection and Transaction provided.
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>A DataRow object containing the first row the specified query, or null if no results are returned.</returns>
        public static DataRow ExecuteCommandSingleRow(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            DataRow currRow = null;
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;
            
            if (transaction != null)
                cmd.Transaction = transaction;

            // The whole result set is loaded into memory even though only the first row is
            // returned.
            SqlDataAdapter adap = new SqlDataAdapter(cmd);
            DataTable dt = new DataTable();
            adap.Fill(dt);

            // An empty result returns null, not an empty row.
            if (dt.Rows.Count > 0)
                currRow = dt.Rows[0];

            return currRow;
        }

        /// <summary>
        /// Executes the SQL command specified on the database connection specified with the database transaction specified.  
        /// Throws an error if the call generates one.
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>The number of rows affected in the database.</returns>
        public static int ExecuteCommandNonQuery(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;

            // Same rule as the scalar call: a null transaction keeps the command's own.
            if (transaction != null)
                cmd.Transaction = transaction;

            // Returns the affected-row count. For statements that report no count, ADO.NET returns
            // -1.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Executes the SQL command specified on the database connection specified with the database transaction specified.
        /// Throws an error if the call generates one.
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="sql">The string representation of the SQL command to execute.</param>        
        /// <returns>The number of rows affected in the database.</returns>
        public static int ExecuteCommandNonQuery(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            return ExecuteCommandNonQuery(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Returns the first row of results that the specified SQL produces.
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="sql">The string representation of the SQL command to execute.</param>        
        /// <returns>A DataRow object containing the first DataRow in the result set.</returns>
        public static DataRow ExecuteCommandSingleRow(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            return ExecuteCommandSingleRow(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Returns the first row of results that the specified command produces.
        /// </summary>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>A DataRow object containing the first DataRow in the result set.</returns>
        public static DataRow ExecuteCommandSingleRow(SqlCommand cmd)
        {
            return ExecuteCommandSingleRow(DBConnection, DBTransaction, cmd);            
        }

        /// <summary>
        /// Returns the first row of results that the specified SQL produces.
        /// </summary>
        /// <param name="cmd">The string representation of the SQL command to execute.</param>        
        /// <returns>A DataRow object containing the first DataRow in the result set.</returns>
        public static DataRow ExecuteCommandSingleRow(string cmd)
        {
            return ExecuteCommandSingleRow(new SqlCommand(cmd));
        }

        /// <summary>
        /// Returns a DataTable representing the values that the specified command produces.  
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>A DataTable filled with the results of the command.</returns>
        public static DataTable ExecuteCommandDataTable(SqlConnection connection, SqlTransaction transaction, SqlCommand cmd)
        {
            // Overwrites the command's connection and timeout, like the other Execute helpers.
            cmd.Connection = connection;
            cmd.CommandTimeout = DefaultCommandTimeout;
            DataTable ret = new DataTable();

            if (transaction != null)
                cmd.Transaction = transaction;

            SqlDataAdapter adap = new SqlDataAdapter(cmd);
            adap.Fill(ret);
            return ret;
        }

        /// <summary>
        /// Returns a DataTable representing the values that the specified SQL produces.  
        /// </summary>
        /// <param name="connection">The database connection to execute the command on.</param>
        /// <param name="transaction">The transaction to run this SqlCommand in.</param>
        /// <param name="sql">The string representation of the SQL command to execute.</param>        
        /// <returns>A DataTable filled with the results of the command.</returns>
        public static DataTable ExecuteCommandDataTable(SqlConnection connection, SqlTransaction transaction, string sql)
        {
            return ExecuteCommandDataTable(connection, transaction, new SqlCommand(sql));
        }

        /// <summary>
        /// Executes the specified SQL command using the current connection and transaction.
        /// Returns a DataTable.
        /// </summary>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>
        /// <returns>A DataTable filled with the results of the command.</returns>
        public static DataTable ExecuteCommandDataTable(SqlCommand cmd)
        {
            return ExecuteCommandDataTable(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Executes the SQL command specified on the current connection using the current transaction.
        /// Throws an error if the call generates one.
        /// </summary>
        /// <param name="cmd">The SqlCommand to execute on the current connection.</param>        
        /// <returns>The number of rows affected in the database.</returns>
        public static int ExecuteCommandNonQuery(SqlCommand cmd)
        {
            return ExecuteCommandNonQuery(DBConnection, DBTransaction, cmd);
        }

        /// <summary>
        /// Returns a DataTable representing the values that the specified SQL produces.
        /// </summary>
        /// <param name="sql">The string representation of the SQL command to execute.</param>
        /// <returns>A DataTable filled with the results of the command.</returns>
        public static DataTable ExecuteCommandDataTable(string sql)
        {
            return ExecuteCommandDataTable(new SqlCommand(sql));
        }
        #endregion

        #region License Properties

        /// <summary>
        /// Returns the number of user seats the current serial number is authorised for, 0 if the connection string does not point to an EvolutionCommon database or if the string being validated is not an authorised serial number.
        /// </summary>
        public static int RegisteredUsers
        {
            get
            {
                return SyreTra.Internal.RegistrationUtil.NumUsers;
            }
        }

        /// <summary>
        /// Returns the date the current serial number expires, DateTime.MinValue if the connection string does not point to an EvolutionCommon database or if the string being validated is not an authorised serial number.
        /// </summary>
        public static DateTime ExpiryDate
        {
            get
            {
                return SyreTra.Internal.RegistrationUtil.ExpiryDate;
            }
        }
        
        /// <summary>
        /// Returns true if the serial number is authorised for the module specified, false if the connection string does not point to an EvolutionCommon database or if the serial number is not valid for the module specified.
        /// </summary>
        /// <param name="module">The module to check for validity when used with the current serial number entered.</param>
        /// <returns>True if the serial number is authorised for the module specified, false if the connection string does not point to an EvolutionCommon database or if the serial number is not valid for the module specified.</returns>
        public static bool IsModuleActive(SyreTra.Common.Registration.ModuleRegistration.Module module)
        {
            // Linear search over the registered modules. The first match returns true.
            foreach (SyreTra.Common.Registration.ModuleRegistration.Module m in SyreTra.Internal.RegistrationUtil.ModulesRegistered)
                if (m == module)
                    return true;
            return false;
        }
        #endregion

        #region Coalesce
        /// <summary>
        /// Returns defaultVal when value equals DBNull.Value or null.
        /// </summary>
        /// <param name="value">The value to return if it is not equal to DBNull.Value or null.</param>
        /// <param name="defaultVal">The value to return if value is equal to DBNull.Value or null.</param>
        /// <returns>Returns value, if value is not equal to DBNull.Value or null, otherwise, returns defaultVal.</returns>
        internal static int Coalesce(object value, int defaultVal)
        {
            // INullable covers the SqlTypes null values. Results from ExecuteCommandScalar arrive
            // as null instead of DBNull.
            if (value == null || (value is INullable && ((INullable)value).IsNull))
                return defaultVal;

            // Convert.ToInt32 parses numeric strings, so "12" gives 12. Values outside the int
            // range throw OverflowException.
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Returns defaultVal when value equals DBNull.Value or null.
        /// </summary>
        /// <param name="value">The value to return if it is not equal to DBNull.Value or null.</param>
        /// <param name="defaultVal">The value to return if value is equal to DBNull.Value or null.</param>
        /// <returns>Returns value, if value is not equal to DBNull.Value or null, otherwise, returns defaultVal.</returns>
        internal static int Coalesce(SqlInt32 value, int defaultVal)
        {
            if (value.IsNull)
                return defaultVal;

            return value.Value;
        }

        /// <summary>
        /// Returns defaultVal when value equals null.
        /// </summary>
        /// <param name="value">The value to return if it is not equal to null.</param>
        /// <param name="defaultVal">The value to return if value is equal to null.</param>
        /// <returns>Returns value, if value is not equal to null, otherwise, returns defaultVal.</returns>
        internal static string Coalesce(object value, string defaultVal)
        {
            // Only a null reference is replaced. DBNull or an INullable null value is turned into
            // text by ToString.
            if (value == null)
                return defaultVal;

            return value.ToString();
        }
        #endregion

    }
}
