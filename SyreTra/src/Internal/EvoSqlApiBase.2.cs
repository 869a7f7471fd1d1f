/*
 * Decides whether the calling code may use the SDK and remembers a pass per thread.
 * ValidateLicense first scans the call stack for an assembly whose GuidAttribute is in
 * AddinGuidWhitelist. It then requires RegistrationUtil.RegistrationValid to succeed. Finally it
 * checks the thread's LicenseCode and LicenseKey, either as a demo key that encodes an end date or
 * as a serial number whose authorisation code auth must reproduce. The SDK Connector module check
 * is skipped for listed codes, listed entry-assembly names or whitelisted callers.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Linq;
using SyreTra.Common.Registration;


namespace SyreTra.Internal
{
    #region EvoSqlApiBase class
    /// <summary>
    /// Contains the licence and registration checks that determine whether the calling
    /// assembly may use the SyreTra SDK.
    /// <P></P>
    /// In the event of a failure, an EvolutionException is thrown; its message describes the error that occurred.
    /// </summary>
    internal class EvoSqlApiBase
    {

        #region Public Fields
        /// <summary>
        /// Per-thread pass flag. Once true, later calls on the same thread skip the serial-number
        /// and module checks, but the registration check and the demo branch still run.
        /// ThreadStatic initializers run only on the thread that first touches the class, so on any
        /// other thread the two strings below start as null and must be assigned before
        /// ValidateLicense is called.
        /// </summary>
        [ThreadStatic]
        internal static bool Legit = false;
        /// <summary>
        /// Global thread-local license code
        /// </summary>
        [ThreadStatic]
        internal static String LicenseCode = String.Empty;
        /// <summary>
        /// Global thread-local license key
        /// </summary>
        [ThreadStatic]
        internal static String LicenseKey = String.Empty;
        /// <summary>
        /// Set on this thread after a failed serial check; from then on every attempt on the thread
        /// waits 2.5 seconds before comparing.
        /// </summary>
        [ThreadStatic]
        private static bool dirtyKey = false;

        /// <summary>
        /// Serial numbers exempt from the SDK Connector module requirement; they must still pass
        /// the authorisation comparison.
        /// </summary>
        private static readonly string[] _legitCodes =
        {
            "DEAO00001",
            "DEBC00001",
            "DEBG00001",
            "DEMB00001",
            "DEPC00001",
            "DESM00001",
            "DEWJ00001",
        };

        /// <summary>
        /// Entry-assembly simple names, without extension, that are also exempt from the SDK
        /// Connector module requirement.
        /// </summary>
        private static readonly string[] _dllNames =
        {
            "EvolutionII",
            "EvolutionMS",
            "EvolutionSM",
            "EvolutionIO",
            "SalesWizard"
        };

        /// <summary>
        /// Assembly GUIDs, read from GuidAttribute, that exempt a caller found anywhere on the
        /// stack from the SDK Connector module requirement. The list is a mutable static shared by
        /// all threads.
        /// </summary>
        internal static List<Guid> AddinGuidWhitelist = new List<Guid>()
        {
            new Guid("c852d0e3-c873-487b-bef9-8b27b8b58af3"),
            new Guid("e6ad0c07-5334-4163-9516-85b396b68bec"),
            new Guid("d32238be-6f65-44b7-94b4-e24192ab375e"),
            new Guid("201F33E0-E524-4A0A-B878-BD2A49BE4625"),
            new Guid("5B83F576-5EE4-42B8-8E7E-14ABAA29B6E7"),
            new Guid("97167AD1-B1CA-4260-A88F-0E2F346ABA84")
        };
        #endregion


        #region Internal (static) Methods

        /// <summary>
        /// Tests an input license key based on a number of factors to determine
        /// if the incoming assembly has permission to use the SDK.
        /// </summary>
        /// <returns></returns>
        internal static bool ValidateLicense()
        {

            try
            {
                // Frames run from this method outward to the outermost caller on the current
                // thread.
                var m = new StackTrace();
                bool ok = false;
                foreach (var sf in m.GetFrames())
                {
                    var method = sf.GetMethod();
                    if (method == null) continue;
                    var t = method.DeclaringType;
                    if (t == null) continue;
                    var ass = t.Assembly;
                    if (ass == null) continue;
                    var atts = ass.GetCustomAttributes(typeof(GuidAttribute), true);
                    // An assembly without GuidAttribute keeps Guid.Empty, which is not in the
                    // whitelist, so it cannot match.
                    var g = Guid.Empty;
                    if (atts.Length > 0)
                        g = new Guid(((GuidAttribute)atts[0]).Value);
                    // ok is overwritten on each frame but the loop breaks on the first match, so
                    // it ends true only if some frame's assembly is whitelisted.
                    ok = AddinGuidWhitelist.Contains(g);
                    if (ok) break;
                }

                // Runs on every call, before any licence test, even when Legit is already true.
                if (!SyreTra.Internal.RegistrationUtil.RegistrationValid())
                {
                    string extra = String.Format("Version: {0}", DatabaseContext.CommonDBVersion);
                    if (RegistrationUtil.ServerLoginDate > 0)
                        extra += String.Format("; Last login: {0:g}", new DateTime(1899, 12, 30).AddDays(RegistrationUtil.ServerLoginDate));
                    if (RegistrationUtil.LastValidateError == RegistrationUtil.RegistrationError.CodeDateExpired)
                        extra += "; Expiry: " + RegistrationUtil.ExpiryDate.ToShortDateString();
                    extra += Environment.NewLine + "Reg records: " + Environment.NewLine + getRegRecords();

                    // This exception and every other EvolutionException raised in the try block
                    // are caught below and rethrown with connection and assembly details appended.
                    throw new EvolutionException("SyreTra registration is invalid: {0}. {1}",
                        RegistrationUtil.LastValidateErrorString, extra);
                }

                // A demo key passes only while its decoded date is later than today. A key that
                // cannot be decoded yields today, so it makes the method return false instead of
                // throwing.
                if (LicenseCode == "DEMO")
                {
                    if (date(LicenseKey) > DateTime.Today)
                        Legit = true;
                    else
                        return false;
                }

                if (!Legit)
                {
                    Legit = (DateTime.Now < new DateTime(2008, 03, 31));

                    if (dirtyKey) Thread.Sleep(2500); // sleep if previous attempt failed

                    // The key must equal the code that auth derives from LicenseCode, and the code
                    // must have at least three characters and start with "DE". Failing any of the
                    // three tests marks the key dirty and throws.
                    if (auth(LicenseCode) != LicenseKey || LicenseCode.Length < 3 || LicenseCode.Substring(0, 2) != "DE")
                    {
                        dirtyKey = true;  // mark license key dirty if validation fails
                        throw new EvolutionException("The serial number and authorisation code supplied are invalid.");
                    }


                    // GetEntryAssembly is null when the process was started from unmanaged code;
                    // dllName then stays empty and matches no entry in _dllNames.
                    var entry = System.Reflection.Assembly.GetEntryAssembly();
                    var dllName = "";
                    if (entry != null)
                        dllName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;

                    // The registered module is demanded only when the code, the entry assembly and
                    // the call stack all fail to qualify.
                    if (Array.IndexOf(_legitCodes, LicenseCode) < 0 && Array.IndexOf(_dllNames, dllName) < 0 && !ok
                        && !ModuleRegistration.ModuleActive(ModuleRegistration.Module.SDKConnector))
                    {
                        throw new EvolutionException("The SDK Connector module is not registered. \nAssembly Name: '{0}'", dllName);
                    }


                    Legit = true;
                }

            }
            catch (EvolutionException ex)
            {
                throw new EvolutionException("{0}\nCommon database: '{1}' on '{2}'\nSDK DLL: v.{3} at {4})\n{5}",
                    ex.Message,
                    DatabaseContext.CommonDBConnection.Database,
                    DatabaseContext.CommonDBConnection.DataSource,
                    Defaults.AssemblyVersion,
                    Defaults.AssemblyPath,
                    "Please refer to the troubleshooting guide at " + "http://support.example/index.php?title=Registration");
            }
            // Apart from exceptions, the only false return is the expired-demo branch; every other
            // path that reaches here has set Legit to true.
            return Legit;
        }
        /// <summary>
        /// Builds the diagnostic text for a registration failure: one line per matching user table,
        /// giving the company name and last login date.
        /// </summary>
        private static string getRegRecords()
        {
            StringBuilder msg = new StringBuilder();
            foreach (DataRow rw in DatabaseContext.ExecuteCommandDataTable(DatabaseContext.CommonDBConnection, null, "select name from sysobjects where xtype = 'u' and name like '_btblRegCode%' order by 1").Rows)
            {
                // A null row is reported as "(empty)"; dLastLogin is a day count converted the
                // same way as ServerLoginDate.
                DataRow regRecord = DatabaseContext.ExecuteCommandSingleRow(DatabaseContext.CommonDBConnection, null, "select * from " + rw[0].ToString());
                msg.Append(rw[0]?.ToString() + ": ");
                if (regRecord != null)
                {
                    msg.Append(regRecord["cCompanyName"]?.ToString());
                    msg.Append("; Last login: ");
                    if (regRecord["dLastLogin"] != null && regRecord["dLastLogin"] != DBNull.Value)
                        msg.Append(new DateTime(1899, 12, 30).AddDays(Convert.ToInt32(regRecord["dLastLogin"])).ToShortDateString());
                    else
                        msg.Append("(unknown)");
                }
                else
                    msg.Append("(empty)");

                msg.Append(Environment.NewLine);
            }
            // "(None)" means no table name matched the pattern.
            if (msg.Length == 0) msg.Append("(None)");
            return msg.ToString();
        }

        private static void checkLicense()
        {
        }

        /// <summary>
        /// Decrypt a demo key.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static DateTime date(string input)
        {
            // Maps each of the 14 key characters to its index in the digit table, then places
            // eight of those indices by position into a yyyy-MM-dd string. A character missing
            // from the table yields -1, and the parse then fails.
            try
            {
                if (input.Length != 14)
                    throw new Exception("Invalid demo key.");

                string code = "7016285439";

                object[] val = new object[input.Length];
                char[] cin = input.ToCharArray();
                for (int i = 0; i < cin.Length; i++)
                    val[i] = code.IndexOf(cin[i]);

                return DateTime.ParseExact(String.Format("{4}{12}{1}{9}-{7}{2}-{5}{10}", val),
                    "yyyy-MM-dd", null);

            }
            catch
            {
                // Any failure, including a null, wrong-length or undecodable key, returns today,
                // which the caller treats as not later than today.
                return DateTime.Today;
            }
        }



        /// <summary>
        /// Validate a serial number.
        /// </summary>
        /// <param name="SerialNumber"></param>
        /// <returns></returns>
        private static string auth(string SerialNumber)
        {
            // Derives the authorisation code expected for a serial number. The character bytes are
            // joined into a decimal digit string. Each digit pair and its digit sum are combined
            // with a five-digit slice of that string. A weighted sum of those values is then
            // digit-permuted into the result.
            int i, c, m;
            int a, eve;
            string k, s;

            a = 0;
            // The arrays are used from index 1 to the serial length, so index 0 is never read and
            // at most 117 characters fit.
            double[] x = new double[118];
            int[] y = new int[118];
            double[] n = new double[118];
            s = "";
            bool noflag = false;
            s = "";

            i = SerialNumber.Trim().Length;

            for (c = 1; c <= i; c++)
            {
                // Each character's byte under Encoding.Default is written in decimal. Uppercase
                // letters and digits give two digits each, so s usually has twice as many digits
                // as there are characters.
                k = Convert.ToInt16(Encoding.Default.GetBytes(new char[] { SerialNumber[c - 1] })[0]).ToString();
                s += k;
            }

            for (c = 1; c <= i; c++)
            {
                // eve is the 1-based start of the c-th digit pair: x[c] is the pair read as a
                // number and y[c] is the sum of its two digits.
                eve = (c - 1) * 2 + 1;
                x[c] = Double.Parse(s.Substring(eve - 1, 2));
                y[c] = Convert.ToInt32(Double.Parse(s.Substring(eve - 1, 1)) + Double.Parse(s.Substring(eve, 1)));
            }

            for (c = 1; c <= i; c++)
            {
                m = y[c];
                // When a five-digit slice starting at position y[c] would run past the end of s,
                // the start is pulled back by the serial length minus one.
                if (m + 5 > s.Length)
                {
                    m = y[c] - i + 1;
                }
                // The first position borrows the digit sum of the last position; each later
                // position uses the previous one.
                if (c == 1)
                {
                    n[c] = x[c] + y[i] + Double.Parse(s.Substring(m - 1, 5));
                }
                else
                {
                    n[c] = x[c] + y[c - 1] + Double.Parse(s.Substring(m - 1, 5));
                }
            }

            eve = 2;

            // Walks n from last to first with multipliers cycling 2, 3, … 7, adding 3213 per term,
            // and stops early once a reaches ten digits.
            for (c = i; c >= 1; c += -1)
            {
                if (noflag == false)
                {
                    if (a.ToString().Length > 9)
                    {
                        break;
                    }
                    // Convert.ToInt32 rounds the double to the nearest even integer and throws
                    // OverflowException outside the int range.
                    a = Convert.ToInt32(a + (n[c] * eve) + 3213);
                }
                else
                {
                    a = Convert.ToInt32(a + (n[c] * eve));
                }
                eve += 1;
                if (eve > 7)
                {
                    eve = 2;
                }
            }

            if (noflag == false)
            {
                s = "";

                // Reorders the digits of a as digit 6, digit 4, digits 1–2, digit 3, digit 7,
                // digit 5. a must have at least seven digits, and a leading zero in the result is
                // lost when it is re-parsed.
                s = a.ToString().Trim().Substring(5, 1);
                s += a.ToString().Trim().Substring(3, 1);
                s += a.ToString().Trim().Substring(0, 2);
                s += a.ToString().Trim().Substring(2, 1);
                s += a.ToString().Trim().Substring(6, 1);
                s += a.ToString().Trim().Substring(4, 1);

                a = Convert.ToInt32(Double.Parse(s));
            }

            return a.ToString();

        }

        #endregion // Internal Methods

    }
    #endregion

}
