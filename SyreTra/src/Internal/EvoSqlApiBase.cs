/*
 * Decides whether the current thread may use the SDK connection, and builds the error text when it
 * may not. ValidateLicense first walks the call stack for an assembly whose GuidAttribute is in
 * AddinGuidWhitelist. It then asks RegistrationUtil to load the one row of the registration table
 * in the common database, decode its code and check the expiry. After that it checks a demo key,
 * or the serial and authorisation code held in the thread-static LicenseCode and LicenseKey, and
 * then whether the SDK Connector module or one of the exemptions applies. RegistrationUtil keeps
 * its decoded values and LastValidateError in plain static fields shared by every thread, while
 * the per-caller license state is thread-static. DatabaseContext.CommonDBConnection must be open
 * before any of this runs, or ValidateServerRecord throws.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Threading;
using System.Globalization;
using System.Reflection;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SyreTra.Common;
using SyreTra.Common.Encryption;
using SyreTra.Common.Registration;

namespace SyreTra.Internal
{
    // Hold stuff that is used by the various submodules 
    internal class EvoSqlApiBase
    {
        #region Variables

        /// <summary>
        /// Being [ThreadStatic], each thread sees its own Legit, starting false. Once it is true,
        /// later calls on that thread skip the serial, authorisation and module checks, but the
        /// registration record is still read and checked on every call.
        /// </summary>
        [ThreadStatic] internal static bool Legit = false;         // Establish if license key is legit
        [ThreadStatic] internal static string LicenseCode = "";    // Module code
        [ThreadStatic] internal static string LicenseKey = "";     // License key
        /// <summary>
        /// Once set on a thread, every later unlicensed attempt on that thread waits 2.5 seconds
        /// before the key is compared.
        /// </summary>
        [ThreadStatic] private static bool dirtyKey = false;     // Set once an invalid key was supplied

        /// <summary>
        /// GUIDs of assemblies that are allowed to make connections.
        /// </summary>
        internal static List<Guid> AddinGuidWhitelist = new List<Guid> {
            new Guid("c852d0e3-c873-487b-bef9-8b27b8b58af3"),
            new Guid("e6ad0c07-5334-4163-9516-85b396b68bec"),
            new Guid("d32238be-6f65-44b7-94b4-e24192ab375e"),
            new Guid("201F33E0-E524-4A0A-B878-BD2A49BE4625"),
            new Guid("5B83F576-5EE4-42B8-8E7E-14ABAA29B6E7"),
            new Guid("97167AD1-B1CA-4260-A88F-0E2F346ABA84"),
        };

        #endregion Variables

        #region Module Public Routines

        /// <summary>
        /// Returns Legit. It returns false only for a demo key whose date is not after today. Every
        /// other failure is an EvolutionException, rethrown with the common database, server and
        /// SDK path appended. Exceptions of other types pass through without that context.
        /// </summary>
        internal static bool ValidateLicense()
        {
            try
            {
                // A LicenseCode in this list exempts the caller from needing the SDK Connector
                // module. The code must still match auth and start with "DE".
                string[] m_ImportDLLLicency = new string[] { "DEAO00001", "DEPC00001", "DEMB00001", "DESM00001", "DEBC00001", "DEBG00001", "DEWJ00001" };
                // Entry-assembly names that are exempt from the SDK Connector module check in the
                // same way.
                string[] m_licensedAssemblies = new string[] { "EvolutionII", "EvolutionMS", "EvolutionSM", "EvolutionIO", "SalesWizard" };
                
                // We check if the calling assembly is on the list and if so allow it to make the connection.
                bool assemblyWhitelisted = false;
                // The trace is of the current thread and starts at ValidateLicense itself, so the
                // walk covers this SDK's own frames as well as every caller up to the thread's
                // entry point.
                var callee = new StackTrace();
                StackFrame[] frames = callee.GetFrames();

                // Check each calling frame until we get a match.
                foreach (StackFrame frame in frames)
                {
                    MethodBase curMethod = frame.GetMethod();
                    if (curMethod != null)
                    {
                        Type curMethodType = curMethod.DeclaringType;
                        if (curMethodType != null)
                        {
                            Assembly curAssembly = curMethodType.Assembly;
                            if (curAssembly != null)
                            {
                                // Inherited attributes are included. Only the first GuidAttribute
                                // found is compared.
                                object[] configAttributes = curAssembly.GetCustomAttributes(typeof(GuidAttribute), true);

                                Guid curGuid = Guid.Empty; // Assemblies without a GuidAttribute are matched as all-zero's.
                                if (configAttributes.Length > 0)
                                    curGuid = new Guid(((GuidAttribute) (configAttributes[0])).Value);

                                // Check if the GUID is in the list
                                assemblyWhitelisted = AddinGuidWhitelist.Contains(curGuid); // We can get away with only the GUID but we would be open to spoofing with the name
                                // assemblyWhitelisted is overwritten on every frame, so stopping
                                // at the first match keeps a later frame that does not match from
                                // setting it back to false.
                                if (assemblyWhitelisted) // We have what we want, stop searching.
                                    break;
                            }
                        }
                    }
                }
                // Check Registration Key to see if user is registered.

                bool registrationOK = RegistrationUtil.RegistrationValid();
                // This branch runs when RegistrationValid returns false instead of throwing. That
                // happens when the registration table is missing (ServerTableError) or when the
                // code decoded but its expiry date has passed (CodeDateExpired).
                if (!registrationOK)
                {
                    var versionInfo = String.Format("Version: {0}", DatabaseContext.CommonDBVersion);

                    // ServerLoginDate counts days from the Delphi base date, so zero means no
                    // login was recorded and nothing is shown.
                    if (RegistrationUtil.ServerLoginDate > 0)
                        versionInfo += String.Format("; Last login: {0:g}", new DateTime(1899, 12, 30).AddDays(RegistrationUtil.ServerLoginDate)); // Delphi base date.
                    // The expiry is added only for an expiry failure. In any other case ExpiryDate
                    // may still hold the Reset default of today.
                    if (RegistrationUtil.LastValidateError == RegistrationUtil.RegistrationError.CodeDateExpired)
                        versionInfo += "; Expiry: " + RegistrationUtil.ExpiryDate.ToShortDateString();

                    // getRegRecords queries the database again to list every registration table,
                    // which helps when several such tables exist side by side.
                    versionInfo += Environment.NewLine + "Reg records: " + Environment.NewLine + getRegRecords();
                    // "Valid New Code Entered" does not mean something is invalid!
                    throw new EvolutionException("SyreTra registration is invalid: {0}. {1}", RegistrationUtil.LastValidateErrorString, versionInfo);
                }

                // Custom routine that check sub modules.
                if (LicenseCode == "DEMO")
                {
                    // Sets Demo period.
                    if (date(LicenseKey) > DateTime.Today)
                        Legit = true;
                    else
                        return false;
                }

                // Reached for any non-demo code, and on every call until the thread has once
                // passed the checks below. A valid demo key sets Legit above and skips this block.
                if (!Legit)
                {
                    Legit = DateTime.Now < new DateTime(2008, 3, 31);

                    // The delay only applies after a failed key on this same thread, because
                    // dirtyKey is thread-static.
                    if (dirtyKey)
                        Thread.Sleep(2500);

                    // The key must equal auth's output exactly, as a decimal string, and the code
                    // must be at least three characters long and start with "DE".
                    if (auth(LicenseCode) != LicenseKey || ((LicenseCode.Length < 3) || (LicenseCode.Substring(0, 2) != "DE")))
                    {
                        // Set before throwing, so the next attempt on this thread is delayed.
                        dirtyKey = true;
                        throw new EvolutionException("The serial number and authorisation code supplied are invalid.");
                    }

                    // Get the assembly. Used for error reporting and trying to determine if it is an Object Processor.
                    string assemblyName = string.Empty;
                    // GetEntryAssembly returns null when the process was started by unmanaged
                    // code. In that case assemblyName stays empty and cannot match
                    // m_licensedAssemblies.
                    Assembly ws = Assembly.GetEntryAssembly();
                    if (ws != null)
                    {
                        assemblyName = ws.GetName().Name;
                    }
                    
                    // Check Module was purchased.
                    if (Array.IndexOf(m_ImportDLLLicency, LicenseCode) < 0 && Array.IndexOf(m_licensedAssemblies, assemblyName) < 0 && !assemblyWhitelisted && !ModuleRegistration.ModuleActive(ModuleRegistration.Module.SDKConnector))
                        throw new EvolutionException("The SDK Connector module is not registered. \nAssembly Name: '{0}'", assemblyName);

                    // Reached only when one exemption holds: an import code, a licensed entry
                    // assembly, a whitelisted caller, or an active SDKConnector module.
                    // RegistrationValid passed the decoded modules to
                    // ModuleRegistration.SetActiveModules before this check.
                    Legit = true;
                }
            }
            catch (EvolutionException eex)
            {
                // Include in exception the common database and the assembly version running.
                throw new EvolutionException("{0}\nCommon database: '{1}' on '{2}'\nSDK DLL: v.{3} at {4})\n{5}", eex.Message, DatabaseContext.CommonDBConnection.Database, DatabaseContext.CommonDBConnection.DataSource, Defaults.AssemblyVersion, Defaults.AssemblyPath,
                    "Please refer to the troubleshooting guide at http://dev.vendor.example/index.php?title=Registration"); 
            }
            // For an accepted demo key this is true without the serial and module checks having
            // run.
            return Legit;
        }

        /// <summary>
        /// Retrieves a textual summary of the first row of every _btblRegCode table in the common database.
        /// Normally only ever called when posting an error message.
        /// </summary>
        /// <returns>Registration records, one per line</returns>
        
        private static string getRegRecords()
        {
            // One line per registration table found, in the form "table: company; Last login:
            // date".
            StringBuilder regRec = new StringBuilder();
            // sysobjects rows with xtype 'u' are user tables. In LIKE, the leading '_' matches any
            // single character, so names with any first character followed by "btblRegCode" are
            // listed.
            DataTable allRegCodes = DatabaseContext.ExecuteCommandDataTable(DatabaseContext.CommonDBConnection, null, "select name from sysobjects where xtype = 'u' and name like '_btblRegCode%' order by 1");
            foreach (DataRow rowreg in allRegCodes.Rows)
            {
                // Doubling "]" keeps the name a valid bracket-quoted identifier. Only the first
                // row of each table is shown.
                DataRow regRecord = DatabaseContext.ExecuteCommandSingleRow(DatabaseContext.CommonDBConnection, null, "select * from [" + rowreg[0].ToString().Replace("]", "]]") + "]");
                regRec.Append(rowreg[0] + ": ");
                if (regRecord != null)
                {
                    regRec.Append(regRecord["cCompanyName"]);
                    regRec.Append("; Last login: ");
                    // dLastLogin holds a day count from the Delphi base date, as ServerLoginDate
                    // does, so it is converted the same way.
                    if (regRecord["dLastLogin"] != null && regRecord["dLastLogin"] != DBNull.Value)
                        regRec.Append(new DateTime(1899, 12, 30).AddDays(Convert.ToInt32(regRecord["dLastLogin"])).ToShortDateString());
                    else
                        regRec.Append("(unknown)");
                }
                else
                    regRec.Append("(empty)");
                regRec.Append(Environment.NewLine);
            }
            // Empty only when no matching table exists, because every table found adds at least
            // its name and a newline.
            if (regRec.Length == 0)
                regRec.Append("(None)");
            return regRec.ToString();

        }
        
        #endregion Module Public Routines

        #region Module Private Routines

        private static void checkLicense()
        {
        }


        /// <summary>
        /// Turns a 14-character demo key into a date. Any failure, such as a wrong length, a
        /// character outside indexString or an impossible date, yields today. ValidateLicense needs
        /// a date strictly after today, so such keys are rejected.
        /// </summary>
        private static DateTime date(string input)
        {
            try
            {
                if (input.Length != 14) throw new Exception("Invalid demo key.");

                const string indexString = "7016285439";
                object[] indexArray = new object[input.Length];
                char[] charArray = input.ToCharArray();
                for(int i = 0; i < charArray.Length; i++)
                {
                    // Each key character becomes the digit given by its position in indexString. A
                    // character not found becomes -1, which later makes the parse fail.
                    indexArray[i] = indexString.IndexOf(charArray[i]);
                }

                // Only positions 4, 12, 1 and 9 (year), 7 and 2 (month), and 5 and 10 (day) are
                // used. The other six characters of the key do not affect the date.
                string fmtdate = string.Format("{4}{12}{1}{9}-{7}{2}-{5}{10}", indexArray);

                // The "yyyy-MM-dd" pattern must match exactly. A "-1" digit or a month above 12
                // throws, which the catch turns into today.
                return DateTime.ParseExact(fmtdate, "yyyy-MM-dd", null);
            }
            catch
            {
                return DateTime.Today;
            }
        }

        /// <summary>
        /// Derives the expected authorisation code from a serial code. It turns the characters into
        /// their ANSI byte values written as decimal digits, builds per-character values from digit
        /// pairs and five-digit windows, takes a weighted sum, and finally shuffles the sum's
        /// digits.
        /// </summary>
        private static string auth(string SerialNumber)
        {

            int n, j, B, C;
            string s, SAscii;
            int A = 0;
            // All three arrays are used from index 1 to B, so a trimmed serial code of more than
            // 117 characters would index past the end.
            double[] Z = new double[118];
            int[] Y = new int[118];
            double[] X = new double[118];
            SAscii = "";
            bool bepa = false;
            SAscii = "";
            B = SerialNumber.Trim().Length;
            n = 1;
            while (!(n > B))
            {
                // Encoding.Default is the system ANSI code page, so the digits depend on the
                // machine. For example, "DE" becomes "6869", while a character whose byte value
                // has three digits adds three digits.
                s = Convert.ToInt16(Encoding.Default.GetBytes(new [] {SerialNumber[n - 1]})[0]).ToString();
                SAscii += s;
                n++;
            }
            n = 1;
            n = 1;
            while (!(n > B))
            {
                // Pair n always starts at digit 2n-1, whatever the width of each byte value. For
                // "6869", Z[1]=68 and Y[1]=6+8=14, and Z[2]=69 and Y[2]=15.
                j = ((n - 1) * 2 + 1);
                Z[n] = double.Parse(SAscii.Substring(j - 1, 2));
                Y[n] = Convert.ToInt32(double.Parse(SAscii.Substring(j - 1, 1)) + double.Parse(SAscii.Substring(j, 1)));
                n++;
            }
            n = 1;
            while (!(n > B))
            {
                C = Y[n];
                // Y[n] is the 1-based start of a five-digit window. When a window starting there
                // would run past the end of SAscii, the start is moved back by B-1.
                if ((C + 5) > SAscii.Length)
                {
                    C = (Y[n] - B + 1);
                }
                if (n == 1)
                {
                    // The first character borrows Y from the last character. Every other character
                    // uses the previous character's Y.
                    X[n] = (Z[n] + Y[B]) + double.Parse(SAscii.Substring((C - 1), 5));
                }
                else
                {
                    X[n] = (Z[n] + Y[n - 1]) + double.Parse(SAscii.Substring((C - 1), 5));
                }
                n++;
            }
            // Weights run 2, 3, 4, 5, 6, 7 and then wrap to 2, starting from the last character
            // and moving back to the first.
            j = 2;
            n = B;
            while (!(n < 1))
            {
                if (bepa == false)
                {
                    // Adding stops once A reaches ten digits.
                    if (A.ToString().Length > 9) break;
                    // Convert.ToInt32 rounds the double to the nearest integer and throws
                    // OverflowException when the value is outside the int range.
                    A = Convert.ToInt32(A + (X[n]*j) + 3213);
                }
                else
                {
                    A = Convert.ToInt32(A + (X[n]*j));
                }
                j = (j + 1);
                if (j > 7)
                {
                    j = 2;
                }
                n += -1;
            }
            // bepa is never set to true, so the shuffle always runs. It needs A to have at least
            // seven digits. For example, A = 1234567 gives "6"+"4"+"12"+"3"+"7"+"5" = 6412375, and
            // any digits after the seventh are dropped.
            if (bepa == false)
            {
                s = "";
                s = A.ToString().Trim().Substring(5, 1);
                s += A.ToString().Trim().Substring(3, 1);
                s += A.ToString().Trim().Substring(0, 2);
                s += A.ToString().Trim().Substring(2, 1);
                s += A.ToString().Trim().Substring(6, 1);
                s += A.ToString().Trim().Substring(4, 1);
                A = Convert.ToInt32(double.Parse(s));
            }
            return A.ToString();
        }
        #endregion Module Private Routines
    }



    #region RegistrationUtil Utility Module

    /// <summary>
    /// Holds the decoded registration in static members that every thread shares. Reset clears
    /// them, LoadRegistration fills the raw fields from the database, the Decode methods parse
    /// RegistrationCode, and RegistrationValid publishes the result to ModuleRegistration.
    /// </summary>
    internal static class RegistrationUtil
    {
        #region Variables
        /// <summary>
        /// The numeric values are used as indexes into RegistrationErrorStrings, so the two lists
        /// must stay in the same order.
        /// </summary>
        public enum RegistrationError
        {
            OK = 0, FailedUnknown = 1, NoConnection = 2, NewCode = 3, ServerTableError = 4,
            ServerDateDifferent = 5, ServerNoRecord = 6, ServerIDInvalid = 7,
            ServerDateReset = 8, ServerCheckInvalid = 9, CodeCheckInvalid = 10,
            CodePINInvalid = 11, CodeModulesInvalid = 12, CodeDateInvalid = 13,
            CodeDateExpired = 14, CodeUsersInvalid = 15, CodeRMSUsersInvalid = 16,
            CodeEmployeesInvalid = 17, CodeDatabasesInvalid = 18, CodeSpareInvalid = 19,
            CodeTillsInvalid = 20, CodeCustomerIDInvalid = 21
        }

        static string[] RegistrationErrorStrings = new string[] {"Registration Valid", "Failed (Unknown)",
            "Connection Failed", "Valid New Code Entered", "Server Table Error",
            "Server Date Different", "No Registration Record", "Registration Record ID Invalid",
            "Server Date Reset", "Server Check Digit Invalid",
            "Registration Code Check Digit Invalid", "Registration Code PIN Invalid",
            "Registration Code Modules Invalid", "Registration Code Date Invalid",
            "Registration Code Expired", "Registration Code Users Invalid",
            "Registration Code Payroll Companies Invalid", "Registration Code Employees Invalid",
            "Registration Code Databases Invalid", "Registration Code Spare Data Invalid"};

        static string ShortDateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;


        internal static string GetLastValidateErrorString()
        {
            // The lookup uses the enum's numeric value directly as the index into
            // RegistrationErrorStrings.
            return RegistrationErrorStrings[(int)LastValidateError];
        }

        const int MaxNumEmployees = 65000;
        const int MaxNumRmsUsers = 200;
        const int MaxNumDatabases = 200;
        const int MaxNumSpare = 0;
        static string RegisteredCompanyName;
        // The alphabet includes a couple of extra characters used later in the
        // registration code for the hyphen and to make the length of the coding
        // consistent
        const string FRegAlphabet = "PB1AI37JTRD8ES9M"; // Refer V9 Code for Registration Alphabet

        const string FDemoModulesFileName = "DemoModules.dat";
        const int FExpectedCodeLength = 47;
        /// <summary>
        /// The only table ValidateServerRecord looks for and LoadRegistration reads. Other
        /// _btblRegCode tables are only listed in error messages.
        /// </summary>
        const string FRegCodeTableName = "_btblRegCode17";
        const string FRegCodeidField = "idRegCode17";

        private static int Databases { get; set; }
        private static int Spare { get; set; }
        internal static int CustomerID { get; set; }
        internal static int Tills { get; set; }
        private static string RegAlphabet { get { return FRegAlphabet; } }

        #endregion Variables

        #region Common Variables

        static DateTime FExpiryDate;
        /// <summary>
        /// Stays FailedUnknown until the first ValidateServerRecord, which sets it to OK before
        /// running its checks.
        /// </summary>
        static RegistrationError FLastValidateError = RegistrationError.FailedUnknown;
        static int FServerLoginDate;
        private static string FServerCheckDigit;
        private static ModuleRegistration.Module[] FModulesRegistered;

        #endregion Common Variables

        #region Module-Private Routines

        private const int DemoIDValue = 50;
        private const int ValidIDValue = 100;
        private const int MaxNumUsers = 200;

        private static string DemoModulesFileName { get { return FDemoModulesFileName; } }
        private static int ExpectedCodeLength { get { return FExpectedCodeLength; } }
        private static string RegCodeTableName { get { return FRegCodeTableName; } }
        private static string RegCodeidField { get { return FRegCodeidField; } }
        #endregion Module-Private Routines


        // ****************************************************************
        // *****  Common Routines
        // ****************************************************************

        #region Private Properties

        private static string CompanyName { get; set; }
        internal static string CommonSQLServerName { get; set; }
        internal static string CommonDatabaseName { get; set; }
        private static int PINNumber { get; set; }

        #endregion Private Properties

        #region Common Functions

        /// <summary>
        /// Read lazily. A null value, such as after Reset, runs ValidateServerRecord, which may
        /// throw or leave the array null if the registration table is missing.
        /// </summary>
        internal static ModuleRegistration.Module[] ModulesRegistered
        {
            get
            {
                if (FModulesRegistered == null)
                    ValidateServerRecord();
                return FModulesRegistered;
            }
            set { FModulesRegistered = value; }
        }

        internal static DateTime ExpiryDate { get { return FExpiryDate; } set { FExpiryDate = value; } }
        internal static int NumUsers { get; set; }

        private static string RegistrationCode { get; set; }
        private static string RegistrationCodeNoSep { get { return GetRegistrationCodeNoSep(); } }
        internal static int ServerLoginDate { get { return FServerLoginDate; } set { FServerLoginDate = value; } }
        private static string ServerCheckDigit { get { return FServerCheckDigit; } set { FServerCheckDigit = value; } }
        private static int UsersAllowed = 0;

        private const string RegCodeSeparator = "-";

        internal static string CommonConnectionString { get; set; }
        internal static int ServerID { get; set; }
        internal static RegistrationError LastValidateError { get { return FLastValidateError; } }
       
        internal static string LastValidateErrorString { get { return GetLastValidateErrorString(); } }

        /// <summary>
        /// Runs on the first use of RegistrationUtil. The server and database names are captured
        /// only if the common connection is already open at that point.
        /// </summary>
        static RegistrationUtil()
        {
            Reset();
        }

        private static void SetRegOffDefaults()
        {
        }

        private const int DemoUsers = 2;
        /// <summary>
        /// Delphi/EvoPlus code reference: Demo days Const
        /// </summary>
        private const int DemoDays = 30;
        private const string ExpiryWarnRegValue = "ExpiryWarn";

        private static void SetMaxValues()
        {
            const string name = "Eš}Ûvºl\u00ADhvµéùÎŸ\u0081";

            CompanyName = EvolutionEncryption.Decrypt(name);
            PINNumber = GeneratePINNumber();
            FExpiryDate = DateTime.Today.AddYears(1);
            NumUsers = 200;
            Databases = 200;
            Spare = 0;
        }

        /// <summary>
        /// Resets the var used in this module.
        /// </summary>
        private static void Reset()
        {
            // Clearing everything first means a failed load leaves empty defaults behind instead
            // of the previous registration's values.
            CompanyName = "";
            PINNumber = 0;
            FModulesRegistered = null;
            FExpiryDate = DateTime.Today;
            NumUsers = 0;
            RegistrationCode = "";
            FServerLoginDate = 0;
            Trunc(DateTime.Today);
            FServerCheckDigit = "";
            ServerID = 0;
            Databases = 0;
            Spare = 0;
            // When the connection is not open, CommonDatabaseName and CommonSQLServerName keep
            // whatever they held before, which is null before any open connection was seen.
            if (DatabaseContext.CommonDBConnection.State == ConnectionState.Open)
            {
                CommonDatabaseName = DatabaseContext.CommonDBConnection.Database;
                CommonSQLServerName = (string)DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select @@ServerName");
            }
        }
        /// <summary>
        /// Is the registration valid?
        /// </summary>
        internal static bool RegistrationValid()
        {
            // Throws on a closed connection or a failed load or decode. Otherwise it leaves its
            // verdict in LastValidateError.
            ValidateServerRecord();

            // NewCode counts as valid as well as OK.
            bool result = (LastValidateError == RegistrationError.OK) || (LastValidateError == RegistrationError.NewCode);
            if (result)
            {
                // Only a valid registration is published. A failure leaves the active modules,
                // company name and user limit as they were.
                ModuleRegistration.SetActiveModules(ModulesRegistered);
                RegisteredCompanyName = CompanyName;
                UsersAllowed = NumUsers;
            }
            return result;
        }

        /// <summary>
        /// Validate the server record.
        /// </summary>
        internal static bool ValidateServerRecord()
        {
            // NoConnection is recorded before throwing so that LastValidateErrorString reflects
            // the cause.
            if (!DatabaseContext.IsCommonConnectionOpen)
            {
                FLastValidateError = RegistrationError.NoConnection;
                throw new EvolutionException("The connection to the common database is closed.");
            }

            bool result = false;
            // Starting from OK means an error from an earlier call cannot carry over into this
            // one.
            FLastValidateError = RegistrationError.OK;

            // Check to see if Registration table exists (For people that have failed to run "Upgrade Current DataBase").
            var regTableExists = (int)DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, string.Format(@"if exists (select * from [dbo].sysobjects where (name = '{0}' and xtype = 'U'))
                      select 1 as RegTableExists
                    else
                      select 0 as RegTableExists;", RegCodeTableName));

            // The query returns 1 or 0 as an int, which the cast on the scalar relies on.
            if (regTableExists == 1)
            {
                // && skips decoding when loading fails. RegDateValid runs either way, and its
                // return value is ignored here. It acts only by setting CodeDateExpired, which
                // RegistrationValid then reads.
                result = LoadRegistration() && DecodeRegCode();
                RegDateValid();
                if (!result)
                {
                    throw new EvolutionException("Registration invalid.");
                }
            }
            else
                FLastValidateError = RegistrationError.ServerTableError;
            return result;
        }

        /// <summary>
        /// Validate registrate date to see if Pro has expired.
        /// </summary>
        public static bool RegDateValid()
        {
            // The date must be after the Delphi base date and not before today. An expiry of today
            // passes, while yesterday fails.
            bool result = Trunc(ExpiryDate) > 0 && ExpiryDate.Date >= DateTime.Today;
            if (!result)
                FLastValidateError = RegistrationError.CodeDateExpired;
            return result;
        }

        /// <summary>
        /// Load the Regsitration Record from Database.
        /// </summary>
        public static bool LoadRegistration()
        {
            bool result = false;
            Reset();

            // Only the first row is used. The code treats a null row as a missing record.
            var regCodeRecord = DatabaseContext.ExecuteCommandSingleRow(DatabaseContext.CommonDBConnection, null,
                        string.Format("select * from {0}",
                        RegCodeTableName));
            try
            {
                if (regCodeRecord == null)
                    throw new EvolutionException("The registration record could not be found.");
                // A null login day means no login has yet stamped this common database, so its
                // record cannot be checked.
                if (regCodeRecord["dLastLogin"] == DBNull.Value)
                    throw new EvolutionException("Please log in using this common database to register it.");

                // These direct casts need the exact column types (int and string). A DBNull or any
                // other type throws InvalidCastException, which the catch below handles.
                ServerID = (int)regCodeRecord[RegCodeidField];
                CompanyName = (string)regCodeRecord["cCompanyName"];
                RegistrationCode = (string)regCodeRecord["cRegCode"];
                ServerLoginDate = (int)regCodeRecord["dLastLogin"];
                ServerCheckDigit = (string)regCodeRecord["cValidate"];
                result = true;
            }
            catch (Exception ex)
            {
                // ErrMessage always throws, so a load failure leaves through that
                // EvolutionException with LastValidateError set to ServerTableError, rather than
                // returning false.
                FLastValidateError = RegistrationError.ServerNoRecord;
                FLastValidateError = RegistrationError.ServerTableError;
                ErrMessage(String.Format("Unable to open registration table: {0}", ex.Message));
            }
            return result;
        }

        internal static string GetRegistrationCodeNoSep()
        {
            // With the separators removed, the fixed 1-based offsets used by the Decode methods
            // count only code characters.
            return RegistrationCode.Replace(RegCodeSeparator, "");
        }

        public static DateTime GetServerDate()
        {
            DateTime serverDate;
            // GetDate() is the SQL Server's own clock, not the client's.
            var objServerDate = (SqlDateTime)(DateTime) DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select GetDate() as ServerDate");
            if (objServerDate.IsNull)
                throw new EvolutionException("Could not determine the server's date.");
            return serverDate = objServerDate.Value;
        }

        /// <summary>
        /// Obtain the server name.
        /// </summary>
        public static string GetServerName()
        {
            // A SQL NULL reaches the client as DBNull, so both null forms are rejected.
            object value = DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select @@ServerName as ServerName");
            if (value == null || value == DBNull.Value)
                throw new EvolutionException("Unable to determine server name!");
            return value.ToString();
        }

        /// <summary>
        /// Sums the ANSI byte values of "[company][server][database]" times 5.5, then computes
        /// (sum*100-23)/3 and rounds it. For example, a byte sum of 1000 gives 5500, then
        /// (550000-23)/3 = 183325.67, which rounds to 183326.
        /// </summary>
        internal static int GeneratePINNumber()
        {
            int PINNo = 0;
            string errServerNameStr1 =
                "[Registration]:Cannot determine server name using @@ServerName!\r\n" +
                "Run \"sp_addserver\" to specify the SQL Server name.";

            string errCoNameAndCommonName = "[Registration]:Cannot generate PIN Number:Company Name or Common Database Name is blank!";
            if (CompanyName.Length > 0 && CommonSQLServerName.Length > 0 && CommonDatabaseName.Length > 0)
            {
                double XSum = 0d;
                string result = string.Format("[{0}][{1}][{2}]", CompanyName, CommonSQLServerName, CommonDatabaseName);
                if (result.Length > 0)
                {
                    for (int i = 0; i < Length(result); i++)
                        XSum = XSum + (Ord(result[i])) * 5.5;

                    XSum = ((XSum * 100) - 23) / 3;
                    PINNo = Convert.ToInt32(Math.Round(XSum));
                }
            }
            else
            {
                // A blank server name is reported first and a blank company name second. Because
                // ErrMessage throws, -1 is returned only when the database name is the only blank
                // part.
                if (CommonSQLServerName.Length == 0)
                    ErrMessage(errServerNameStr1);
                else if (CompanyName.Length == 0)
                    ErrMessage(errCoNameAndCommonName);
                PINNo = -1;
            }
            return PINNo;
        }

        /// <summary>
        /// Take a string and return a random character representation
        /// </summary>
        /// <param name="S">Input String S</param>
        /// <returns>A random character string that represents the input string passed.</returns>
        internal static string GenerateCheckCode(string S)
        {
            int Value;
            // The ANSI byte values of the encrypted text are summed and tripled. The result is
            // divided by ten until it fits in five digits, written in RegAlphabet characters, and
            // only the last two characters are kept. For example, a sum of 50000 becomes 150000
            // and then 15000.
            string d7DecStr = EvolutionEncryption.Encrypt(S);
            Value = 0;
            for (int Count = 0; Count < Length(d7DecStr); Count++)
            {
                Value = Value + Ord(d7DecStr[Count]);
            }
            Value = Value*3;
            while (Value > 99999)
                Value = Value / 10;

            string result = NumberToRandomChars(Value, 5);
            // Copy is 1-based, so a start of Length-1 takes the final two characters.
            result = Copy(result, Length(result) - 1, 2);
            return result;
        }

        /// <summary>
        /// GenerateServerCheckDigit
        /// </summary>
        internal static string GenerateServerCheckDigit()
        {
            // Sums the byte values of CompanyName and RegistrationCode and adds ServerLoginDate.
            // Size 1 means the result is just the sum's digits in RegAlphabet characters, with no
            // padding.
            int Value = 0;

            for (int I = 0; I < Length(CompanyName); I++)
                Value += Ord(CompanyName[I]);
            for (int I = 0; I < Length(RegistrationCode); I++)
                Value += Ord(RegistrationCode[I]);
            return NumberToRandomChars(Value + ServerLoginDate, 1);
        }

        #region Decode Functions

        /// <summary>
        /// Decode RegistrationCode
        /// </summary>
        private static bool DecodeRegCode()
        {
            // Each decoder reads a fixed slice of RegistrationCodeNoSep, except modules, whose
            // length comes from position 2. A decoder that fails usually throws instead of
            // returning false.
            return (DecodeModules()
                && DecodeUsers()
                && DecodeExpiryDate()
                && DecodeTills()
                );
        }

        /// <summary>
        /// Decode Moduls
        /// </summary>
        public static bool DecodeModules()
        {
            bool result = false;
            try
            {
                // Position 2 holds one hex digit, which is the module field's length minus one.
                // For example, a digit of 3 means four characters are read from position 3. The
                // field is parsed as Int64, so up to sixteen hex digits fit.
                int count = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 2, 1))) + 1;
                long value = HexStrToInt64(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 3, count)));
                ModulesRegistered = ModuleRegistration.IntToModules(value);
                result = true;
            }
            catch (Exception ex)
            {
                if (!result)
                    FLastValidateError = RegistrationError.CodeModulesInvalid;
                // The error code is recorded before the exception is rethrown, so callers can
                // report it.
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Tills
        /// </summary>
        public static bool DecodeTills()
        {
            bool result = false;
            // Two hex characters starting at position 32 allow 0 to 255 tills.
            Tills = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 32, 2)));
            result = true;
            if (!result)
                FLastValidateError = RegistrationError.CodeTillsInvalid;
            return result;
        }

        /// <summary>
        /// Decode Users
        /// </summary>
        public static bool DecodeUsers()
        {
            bool result = false;
            // Two hex characters starting at position 19 allow 0 to 255 users. For example, hex
            // "0a" gives 10.
            NumUsers = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 19, 2)));
            result = true;
            if (!result)
                FLastValidateError = RegistrationError.CodeUsersInvalid;
            return result;
        }

        /// <summary>
        /// DecodeExpiryDate
        /// </summary>
        public static bool DecodeExpiryDate()
        {
            bool result = false;
            try
            {
                // Four hex characters starting at position 21 give 0 to 65535 days after the
                // Delphi base date.
                ExpiryDate = IntToDate(HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 21, 4))));
                result = true;
            }
            catch (Exception ex) { throw ex; }
            if (!result)
                FLastValidateError = RegistrationError.CodeDateInvalid;
            return result;
        }

        #endregion Decode Functions

        #region Delphi Utitlity Functions

        private static int Ord(char c)
        {
            // Uses the system ANSI code page, so the value for a non-ASCII character depends on
            // the machine, and characters that code page cannot encode are replaced.
            return Convert.ToInt16(Encoding.Default.GetBytes(new [] {c})[0]);
        }

        private static int Pos(char c, string input)
        {
            return input.IndexOf(c);
        }

        private static int Length(string input)
        {
            return input.Length;
        }

        private static string DelChars(string input, string remove)
        {
            return input.Replace(remove, string.Empty);
        }

        private static int Trunc(DateTime date)
        {
            // DemoDays supplies the day of the month, so the count starts at 1899-12-30. Dates
            // before it give negative values.
            var difference = date.Date.Subtract(new DateTime(1899, 12, DemoDays));
            return difference.Days;
        }

        private static string IntToHex(int number, int length)
        {
            // Lowercase hex, padded on the left to the given length. Longer values are never
            // shortened.
            return Convert.ToString(number, 16).PadLeft(length, '0');
        }

        private static int CompareText(string string1, string string2)
        {
            return string.Compare(string1, string2, true);
        }

        private static int StrToInt(string input)
        {
            return int.Parse(input);
        }

        private static string Copy(string input, int start, int length)
        {
            // Delphi-style 1-based start. It throws ArgumentOutOfRangeException when the slice
            // runs past the end.
            return input.Substring(start - 1, length);
        }

        private static void Delete(ref string source, int startChar, int count)
        {
            source = source.Remove(startChar - 1, count);
        }

        #endregion Delphi Utitlity Functions

        #region De-Code: RegAlphabet related

        /// <summary>
        /// Translates a number into a random string with the given length
        /// the function inserts the zero with the corresponding random
        /// characters to give a string of string.length(IntToStr(number)) +
        /// string.length(BaseCode) characters
        /// </summary>
        internal static string NumberToRandomChars(int ANumber, int Size)
        {
            // Each decimal digit d becomes RegAlphabet[d], a minus sign becomes the last alphabet
            // character, and the result is padded on the left with RegAlphabet[15] up to Size. For
            // example, 42 with Size 5 gives three pad characters followed by two mapped
            // characters.
            string tempStr, Result;
            Result = "";
            tempStr = ANumber.ToString();
            // replace the numbers with the coresponding random character
            for (int i = 0; i < tempStr.Length; i++)
            {
                if (tempStr[i] == '-')
                    Result = Result + RegAlphabet[RegAlphabet.Length - 1];
                else
                    Result = Result + RegAlphabet[Int32.Parse(tempStr.Substring(i, 1))];
            }
            // add random truncation strings to make the length 'size' characters
            while (Result.Length < Size)
            {
                Result = RegAlphabet[15] + Result;
            }
            return Result;
        }

        /// <summary>
        /// Converts the given string of 'size+BaseCode.Length' characters
        /// to a number by translating the random Zero inserts and removing
        /// the same to extract the number that was originally converted by
        /// 'NumberToRandomChars' into a string
        /// </summary>
        internal static int RandomCharsToNumber(string RandChars)
        {
            string tempStr;
            int Value = 0;
            tempStr = "";
            for (int I = 0; I < RandChars.Length; I++)
            {
                if (RegAlphabet.IndexOf(RandChars[I]) < 11)
                    tempStr = tempStr + Convert.ToString(Pos(RandChars[I], RegAlphabet));
                else if (RegAlphabet.IndexOf(RandChars[I]) == 16)
                    tempStr = tempStr + "-";
            }
            return Value = Int32.Parse(tempStr);
        }

        /// <summary>
        /// Converts a randomstring of the form created by
        /// "NumberToRandomChars" to the original Hexadecimal number in
        /// string format
        /// </summary>
        internal static string RandomCharsToHexStr(string RandChars)
        {
            // Each character becomes the hex digit of its position in the sixteen-character
            // RegAlphabet. This undoes a mapping of the values 0 to 15 to RegAlphabet characters.
            string result = "";
            for (int i = 0; i < Length(RandChars); i++)
                result += IntToHex(Pos(RandChars[i], RegAlphabet), 1);

            return result;
        }

        /// <summary>
        /// Converts a Hex string to a random character string.
        /// Result[n] = RegAlphabet[HexCharToIndex[count]+1];
        /// </summary>
        internal static string HexToRandomChars(string HexChars)
        {
            string result = "";
            for (int count = 1; count <= HexChars.Length; count++)
                result += RegAlphabet[StrToInt("0x" + HexChars[count]) + 1];

            return result;
        }


        private static int HexStrToInt(string input)
        {
            // Throws FormatException for an empty or non-hex string. The Decode methods rely on
            // that exception to reject a malformed code.
            return int.Parse(input, NumberStyles.HexNumber);
        }

        private static Int64 HexStrToInt64(string input)
        {
            return Int64.Parse(input, NumberStyles.HexNumber);
        }

        #endregion De-Code: RegAlphabet related

        private static void ErrMessage(string message)
        {
            // Never returns, so code after a call to it does not run.
            throw new EvolutionException(message);
        }

        /// <summary>
        /// Converts the number of days since 1899/12/30 to a date.
        /// </summary>
        private static DateTime IntToDate(int days)
        {
            // The inverse of Trunc. It counts the given days from the same base date.
            return new DateTime(1899, 12, DemoDays).AddDays(days);
        }

        #endregion Common Functions
    }

    #endregion RegistrationUtil Utility Module
}
