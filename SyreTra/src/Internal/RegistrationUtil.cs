/*
 * Reads the registration row from the common database, decodes the registration code stored in it
 * into modules, user count, expiry and tills, and records the outcome in FLastValidateError.
 * RegistrationValid drives the sequence: ValidateServerRecord confirms the table exists,
 * LoadRegistration resets state and copies the row, DecodeRegCode extracts the fields, and
 * RegDateValid flags an expired code. All state is static and shared across threads. Each code
 * field is a run of RegAlphabet characters, each standing for one hex digit, decoded by mapping
 * characters to positions and parsing the result as hex.
 */
namespace SyreTra.Internal
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Data.SqlClient;
    using System.Data.SqlTypes;
    using System.Text;
    using SyreTra.Common.Registration;
    using SyreTra.Common.Encryption;

    internal static class RegistrationUtil
    {
        /// <summary>
        /// GetLastValidateErrorString uses the numeric value of each member as an index into
        /// RegistrationErrorStrings, so the two must stay in the same order.
        /// </summary>
        public enum RegistrationError
        {
            /// <summary>
            ///0
            /// </summary>
            OK,

            /// <summary>
            ///1
            /// </summary>	
            FailedUnknown,
            /// <summary>
            ///2
            /// </summary>	
            NoConnection,
            /// <summary>
            ///3
            /// </summary>
            NewCode,
            /// <summary>
            ///4
            /// </summary>
            ServerTableError,
            /// <summary>
            ///5
            /// </summary>
            ServerDateDifferent,
            /// <summary>
            ///6
            /// </summary>
            ServerNoRecord,
            /// <summary>
            ///7
            /// </summary>
            ServerIDInvalid,
            /// <summary>
            ///8
            /// </summary>
            ServerDateReset,
            /// <summary>
            ///9
            /// </summary>
            ServerCheckInvalid,
            /// <summary>
            ///10
            /// </summary>
            CodeCheckInvalid,
            /// <summary>
            ///11
            /// </summary>
            CodePINInvalid,
            /// <summary>
            ///12
            /// </summary>
            CodeModulesInvalid,
            /// <summary>
            ///13
            /// </summary>
            CodeDateInvalid,
            /// <summary>
            ///14
            /// </summary>
            CodeDateExpired,
            /// <summary>
            ///15
            /// </summary>
            CodeUsersInvalid,
            /// <summary>
            ///16
            /// </summary>
            CodeRMSUsersInvalid,
            /// <summary>
            ///17
            /// </summary>
            CodeEmployeesInvalid,
            /// <summary>
            ///18
            /// </summary>
            CodeDatabasesInvalid,
            /// <summary>
            ///19
            /// </summary>
            CodeSpareInvalid,
            /// <summary>
            ///20
            /// </summary>
            CodeTillsInvalid,
            /// <summary>
            ///21
            /// </summary>
            CodeCustomerIDInvalid,
        }

        private static string[] RegistrationErrorStrings = {
			"Registration Valid",
			"Failed (Unknown)",
			"Connection Failed",
			"Valid New Code Entered",
			"Server Table Error",
			"Server Date Different",
			"No Registration Record",
			"Registration Record ID Invalid",
			"Server Date Reset",
			"Server Check Digit Invalid",
			"Registration Code Check Digit Invalid",
			"Registration Code PIN Invalid",
			"Registration Code Modules Invalid",
			"Registration Code Date Invalid",
			"Registration Code Expired",
			"Registration Code Users Invalid",
			"Registration Code Payroll Companies Invalid",
			"Registration Code Employees Invalid",
			"Registration Code Databases Invalid",
			"Registration Code Spare Data Invalid"
		};

        private static string ShortDateFormat = DateTimeFormatInfo.CurrentInfo.ShortDatePattern;
        private const int MaxNumEmployees = 65000;
        private const int MaxNumRmsUsers = 200;
        private const int MaxNumDatabases = 200;
        private const int MaxNumSpare = 0;
        /// <summary>
        /// Copied from NumUsers by RegistrationValid on success.
        /// </summary>
        private static int UsersAllowed = 0;

        private static string RegisteredCompanyName;

        /// <summary>
        /// RegistrationError
        /// </summary>
        private static RegistrationError FLastValidateError = RegistrationError.FailedUnknown;

        internal static string GetLastValidateErrorString()
        {
            return RegistrationErrorStrings[(int)LastValidateError];
        }

        /// <summary>
        /// The character at position p stands for hex digit p, so encoded fields contain only these
        /// sixteen characters.
        /// </summary>
        private const string FRegAlphabet = "PB1AI37JTRD8ES9M";
        private const string FDemoModulesFileName = "DemoModules.dat";
        private const int FExpectedCodeLength = 47;
        /// <summary>
        /// Yields the table name _btblRegCode17 and the key column idRegCode17; getRegRecords in
        /// EvoSqlApiBase lists tables sharing this prefix.
        /// </summary>
        private const string FRegCodeTableName = "_btblRegCode" + "17";
        private const string FRegCodeidField = "idRegCode" + "17";

        private static int Databases { get; set; }
        private static int Spare { get; set; }
        internal static int CustomerID { get; set; }

        private static DateTime FExpiryDate;
        private static int FServerLoginDate;
        private static string FServerCheckDigit;
        internal static int Tills { get; set; }
        /// <summary>
        /// null means no code has been decoded since the last Reset.
        /// </summary>
        private static ModuleRegistration.Module[] FModulesRegistered;
        private const int DemoIDValue = 50;
        private const int ValidIDValue = 100;
        private const int MaxNumUsers = 200;

        #region RegistrationCodes
        private static string RegAlphabet
        {
            get { return FRegAlphabet; }
        }
        private static string DemoModulesFileName
        {
            get { return FDemoModulesFileName; }
        }
        private static int ExpectedCodeLength
        {
            get { return FExpectedCodeLength; }
        }
        private static string RegCodeTableName
        {
            get { return FRegCodeTableName; }
        }
        private static string RegCodeidField
        {
            get { return FRegCodeidField; }
        }
        private static string CompanyName { get; set; }
        internal static string CommonSQLServerName { get; set; }
        internal static string CommonDatabaseName { get; set; }
        private static int PINNumber { get; set; }
        #endregion RegistrationCodes


        #region RegOffDefaults
        /// <summary>
        /// Reading this while nothing is decoded runs a full ValidateServerRecord, which queries
        /// the database and can throw.
        /// </summary>
        internal static ModuleRegistration.Module[] ModulesRegistered
        {
            get
            {
                if (FModulesRegistered == null) // not yet set
                {
                    ValidateServerRecord();
                }
                return FModulesRegistered;
            }
            set
            {
                FModulesRegistered = value;
            }
        }
        internal static DateTime ExpiryDate {
            get { return FExpiryDate; }
            set { FExpiryDate = value; } }
        internal static int NumUsers { get; set; }
        #endregion RegOffDefaults


        #region RegOffKeys
        private static string RegistrationCode { get; set; }
        /// <summary>
        /// All decode offsets below are 1-based positions in this separator-free form of the code.
        /// </summary>
        private static string RegistrationCodeNoSep
        {
            get { return GetRegistrationCodeNoSep(); }
        }
        /// <summary>
        /// Day count from the OLE Automation epoch as stored in dLastLogin; zero after Reset.
        /// </summary>
        internal static int ServerLoginDate
        {
            get { return FServerLoginDate; }
            set { FServerLoginDate = value; }
        }
        private static string ServerCheckDigit
        {
            get { return FServerCheckDigit; }
            set { FServerCheckDigit = value; }
        }
        #endregion RegOffKeys
        internal static string CommonConnectionString { get; set; }
        internal static int ServerID { get; set; }
        internal static RegistrationUtil.RegistrationError LastValidateError
        {
            get { return FLastValidateError; }
        }
        internal static string LastValidateErrorString
        {
            get { return GetLastValidateErrorString(); }
        }

        private const string RegCodeSeparator = "-";
        private const int DemoUsers = 2;
        private const int DemoDays = 30;
        private const string ExpiryWarnRegValue = "ExpiryWarn";

        #region Constructors

        /// <summary>
        /// Runs Reset once, the first time the class is touched. Reset reads
        /// DatabaseContext.CommonDBConnection, so that object must exist by then, and the names are
        /// captured only if the connection is already open.
        /// </summary>
        static RegistrationUtil()
		{
			Reset();
        }
        #endregion Constructors


        #region RegistrationGeneration
        private static void SetRegOffDefaults()
        {
        }

        /// <summary>
        /// Fills the fields with the upper limits, a PIN computed from the current names, and an
        /// expiry one year from today.
        /// </summary>
        private static void SetMaxValues()
        {
            CompanyName = EvolutionEncryption.Decrypt("");
            PINNumber = GeneratePINNumber();
            FExpiryDate  = DateTime.Today.AddYears(1);
            NumUsers = MaxNumUsers;
            Databases = MaxNumDatabases;
            Spare = MaxNumSpare;
        }

        /// <summary>
        /// Clears every decoded field so a failed load keeps nothing from an earlier row. When the
        /// connection is open it also refreshes the server and database names that
        /// GeneratePINNumber combines.
        /// </summary>
        private static void Reset()
        {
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

            if (DatabaseContext.CommonDBConnection.State == ConnectionState.Open)
            {
                CommonDatabaseName = DatabaseContext.CommonDBConnection.Database;
                // The as cast yields null if the scalar is DBNull or not a string.
                CommonSQLServerName = DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select @@ServerName") as String;
            }
            
        }
        #endregion RegistrationGeneration


        #region RegistrationValidation
        /// <summary>
        /// Success publishes the decoded modules to ModuleRegistration, which EvoSqlApiBase then
        /// queries for the SDK Connector module.
        /// </summary>
        internal static bool RegistrationValid()
        {
            ValidateServerRecord();
            // Because the failing load and decode paths throw, false here means either there is no
            // registration table or the code's expiry date has passed.
            bool retval = ( (LastValidateError == RegistrationError.OK) || (LastValidateError == RegistrationError.NewCode));
            if (retval)
            {
                ModuleRegistration.SetActiveModules(ModulesRegistered);
                RegisteredCompanyName = CompanyName;
                UsersAllowed = NumUsers;
            }
            return retval;
        }

        internal static bool ValidateServerRecord()
        {
            // NoConnection is recorded before throwing so callers can still read the cause.
            if (!DatabaseContext.IsCommonConnectionOpen)
            {
                FLastValidateError = RegistrationError.NoConnection;
                throw new EvolutionException("The connection to the common database is closed.");
            }

            bool result = false;
            // Starts at OK; later steps overwrite it only when they detect a problem.
            FLastValidateError = RegistrationError.OK;
            // The query always returns one row holding 0 or 1, so the int cast applies.
            if ((int)DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, string.Format(@"if exists (select * from [dbo].sysobjects where (name = '{0}' and xtype = 'U'))
                      select 1 as RegTableExists
                    else
                      select 0 as RegTableExists;", RegCodeTableName)) == 1)
            {
                // && skips decoding when loading fails. RegDateValid runs regardless and can
                // change OK to CodeDateExpired without making result false, so an expired code
                // returns true here and is rejected by RegistrationValid.
                result = LoadRegistration() && DecodeRegCode();
                RegDateValid();
                if (!result)
                {
                    throw new EvolutionException("Registration invalid.");
                }
            }
            else
            {
                FLastValidateError = RegistrationError.ServerTableError;
            }
            return result;
        }

        public static bool RegDateValid()
        {
            // Trunc counts days from the OLE Automation epoch, so the first test rejects the epoch
            // and earlier dates; the second test accepts today or later, ignoring time.
            bool retval = ((Trunc(ExpiryDate) > 0) && (ExpiryDate.Date >= DateTime.Today));
			if (!retval)
                  FLastValidateError = RegistrationError.CodeDateExpired;
            return retval;
        }

        public static bool LoadRegistration()
        {
            bool result = false;
            // Reset comes first so that CompanyName, RegistrationCode and the names start empty
            // even when the read fails.
            Reset();
            DataRow regOffRecord = DatabaseContext.ExecuteCommandSingleRow(DatabaseContext.CommonDBConnection, null, String.Format("select * from {0}", RegCodeTableName));

            try
            {
                // A null row is treated as a missing registration record.
                if (regOffRecord == null)
                    throw new EvolutionException("The registration record could not be found.");
                // Company hasn't logged into this database yet. 
                else if (regOffRecord["dLastLogin"] == DBNull.Value)
                    throw new EvolutionException("Please log in using this common database to register it.");
                else
                {
                    // The casts expect int and string columns; a DBNull or another type throws
                    // InvalidCastException, which the catch below converts.
                    ServerID = (int)regOffRecord[RegCodeidField];
                    CompanyName = (string)regOffRecord["cCompanyName"];
                    RegistrationCode = (string)regOffRecord["cRegCode"];
                    ServerLoginDate = (int)regOffRecord["dLastLogin"];
                    ServerCheckDigit = (string)regOffRecord["cValidate"];
                    result = true;
                }
            }
            catch (Exception ex)
            {
                FLastValidateError = RegistrationError.ServerNoRecord;
                FLastValidateError = RegistrationError.ServerTableError;
                // ErrMessage always throws, so a failed load surfaces as an EvolutionException
                // carrying the original message rather than as a false return, with
                // FLastValidateError left at ServerTableError.
                ErrMessage(String.Format("Unable to open registration table: {0}", ex.Message));
            }
            return result;
        }


        #endregion RegistrationValidation



        #region UtilityFunctions
        internal static string GetRegistrationCodeNoSep()
		{
			return RegistrationCode.Replace(RegCodeSeparator, "");
		}

		public static DateTime GetServerDate()
		{
			
			// Reads the SQL Server clock rather than the local one.
			SqlDateTime serverDateTime = (DateTime)DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select GetDate() as ServerDate");
			if (serverDateTime.IsNull)
				throw new EvolutionException("Could not determine the server's date.");
			return serverDateTime.Value;
		}

		public static string GetServerName()
		{
			object result = DatabaseContext.ExecuteCommandScalar(DatabaseContext.CommonDBConnection, null, "select @@ServerName as ServerName");
			if (result == null || result == DBNull.Value)
				throw new EvolutionException("Unable to determine server name!");
			return result.ToString();
		}
        
        /// <summary>
        /// Sums the Encoding.Default byte of each character of "[company][server][database]", each
        /// multiplied by 5.5, then multiplies by 100, subtracts 23, divides by 3 and rounds. For
        /// example, a byte total of 300 gives 1650, then (165000 - 23) / 3 = 54992.33, rounded to
        /// 54992.
        /// </summary>
        internal static int GeneratePINNumber()
        {

            int retval = 0;
            string msg1 = "[Registration]:Cannot determine server name using @@ServerName!"
                + "\r\nRun \"sp_addserver\" to specify the SQL Server name.";
            string msg2 = "[Registration]:Cannot generate PIN Number:" + "Company Name or Common Database Name is blank!";

            if ((CompanyName.Length > 0) && (CommonSQLServerName.Length > 0) && (CommonDatabaseName.Length > 0))
            {
                double d = 0.0D;
                string s = String.Format("[{0}][{1}][{2}]", CompanyName, CommonSQLServerName, CommonDatabaseName);
                if (s.Length > 0)
                {
                    for (int i = 0; i < Length(s); i++)
                        d += (Ord(s[i]) * 5.5D);
                    d = (d * 100.0D - 23.0D) / 3.0D;
                    retval = Convert.ToInt32(Math.Round(d));
                }
            }
            else
            {
                if (CommonSQLServerName.Length == 0)
                {
                    ErrMessage(msg1);
                }
                else if (CompanyName.Length == 0)
                {
                    ErrMessage(msg2);
                }
                // Reached without an exception only when the server and company names are present
                // but the database name is blank, because ErrMessage throws in the other two
                // cases.
                retval = -1;
            }
            return retval;
        }

        /// <summary>
        /// Encrypts S, sums the result's character bytes, triples the sum, drops trailing digits
        /// until it is at most 99999, encodes the digits as alphabet characters padded to five, and
        /// returns the last two. For example, a sum of 40000 becomes 120000, then 12000.
        /// </summary>
        internal static string GenerateCheckCode(string S)
        {
            int i;
            String SS = EvolutionEncryption.Encrypt(S);
            i = 0;
            for (int j = 0; j < Length(SS); j++)
                i += Ord(SS[j]);

            i *= 3;
            while (i > 99999)
            {
                i = i / 10;
            }

            string ss = NumberToRandomChars(i, 5);
            return Copy(ss, Length(ss) - 1, 2);
        }

        /// <summary>
        /// Adds the byte values of the company name and the registration code to ServerLoginDate
        /// and encodes the decimal digits; Size 1 means no padding, so the output has one character
        /// per digit.
        /// </summary>
        internal static string GenerateServerCheckDigit()
        {
            int i;
            i = 0;
            for (int j = 0; j < Length(CompanyName); j++)
                i += Ord(CompanyName[j]);
            for (int j = 0; j < Length(RegistrationCode); j++)
                i += Ord(RegistrationCode[j]);
            return NumberToRandomChars(i + ServerLoginDate, 1);
        }

        #endregion Utility Functions




        #region Validation
        /// <summary>
        /// Returns a boolean expression as to whether the decoded data is okay. Throws exceptions and error codes for bad data
        /// </summary>
        /// <returns></returns>
        private static bool DecodeRegCode()
        {
            // Each decoder either returns true or throws, so bad code data propagates as an
            // exception rather than a false result.
            return DecodeModules() &&
			       DecodeUsers() &&
			       DecodeExpiryDate() && 
                   DecodeTills();
        }

        public static bool DecodeModules()
		{
			bool result = false;
			try 
			{
				// Character 2 holds the module field length minus one, and the characters from
				// position 3 hold the module bitmask in hex, read as 64 bits. For example, if
				// character 2 is RegAlphabet[3], sz is 4 and characters 3 to 6 are read.
				int sz = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 2, 1))) + 1;
				ModulesRegistered = ModuleRegistration.IntToModules(HexStrToInt64(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 3, sz))));
				result = true;
			}
			catch (Exception ex)
			{
				// Records CodeModulesInvalid before the exception propagates.
				if (!result)
					FLastValidateError = RegistrationError.CodeModulesInvalid;
                throw ex;
			}
			return result;
		}

        public static bool DecodeTills()
        {
            // Characters 32 and 33 hold the till count as two hex digits, giving a range of 0 to
            // 255.
            Tills = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 32, 2)));
            bool result = true;
            if (!result)
                FLastValidateError = RegistrationError.CodeTillsInvalid;
            return result;
        }

        public static bool DecodeUsers()
		{ 
			// Characters 19 and 20 hold the user count as two hex digits, giving a range of 0 to
			// 255.
			NumUsers = HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 19, 2)));
			bool result = true;
			if (!result)
				FLastValidateError = RegistrationError.CodeUsersInvalid;
			return result;
		}

        public static bool DecodeExpiryDate()
		{
            // 21 to 25
            bool result = false;
			try
			{
				// Copy reads four characters starting at 21 as a hex day count from the OLE
				// Automation epoch, so the expiry can be at most 65535 days after that epoch.
				ExpiryDate = IntToDate(HexStrToInt(RandomCharsToHexStr(Copy(RegistrationCodeNoSep, 21, 4))));
				result = true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			if (!result)
				FLastValidateError = RegistrationError.CodeDateInvalid;
			return result;
		}
        #endregion Validation



        #region StringFunctions
        private static int Ord(char c)
		{
			// Returns the first byte of the character's encoding under Encoding.Default, so every
			// checksum built from it depends on that encoding.
			return Convert.ToInt16(Encoding.Default.GetBytes(new char[1]{c})[0]);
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

		/// <summary>
		/// Whole days from the OLE Automation epoch to the date, ignoring the time of day;
		/// IntToDate reverses it.
		/// </summary>
		private static int Trunc(DateTime date)
		{
			TimeSpan ts = date.Date.Subtract(new DateTime(1899, 12, 30));
			return ts.Days;
		}

		private static string IntToHex(int number, int length)
		{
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

		/// <summary>
		/// start is 1-based; for example, Copy(s, 2, 1) returns s[1].
		/// </summary>
		private static string Copy(string input, int start, int length)
		{
			return input.Substring(start-1, length);
		}

		private static void Delete(ref string source, int startChar, int count)
		{
			source = source.Remove(startChar-1, count);
		}
        #endregion StringFunctions


        #region Conversions
        /// <summary>
        /// Writes each decimal digit d as RegAlphabet[d] and a minus sign as the last character,
        /// then left-pads with the last character up to Size. For example, 42 with Size 5 becomes
        /// three pad characters followed by RegAlphabet[4] and RegAlphabet[2].
        /// </summary>
        internal static string NumberToRandomChars(int ANumber, int Size)
        {
            string s;
            string retval = "";
            s = ANumber.ToString();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '-')
                {
                    retval = retval + RegAlphabet[RegAlphabet.Length - 1].ToString();
                }
                else
                {
                    retval += RegAlphabet[Int16.Parse(s.Substring(i, 1))].ToString();
                }
            }
            while (retval.Length < Size)
            {
                retval = RegAlphabet[15].ToString() + retval;
            }
            return retval;
        }

        /// <summary>
        /// Concatenates the decimal RegAlphabet positions of the characters and parses the result
        /// as an int.
        /// </summary>
        internal static int RandomCharsToNumber(String RandChars)
        {
            string s = "";
            for (int i = 0; i < RandChars.Length; i++)
            {
                if (RegAlphabet.IndexOf(RandChars[i]) < 11)
                {
                    s = s + Convert.ToString(Pos(RandChars[i], RegAlphabet));
                }
                else if (RegAlphabet.IndexOf(RandChars[i]) == 16)
                {
                    s = s + "-";
                }
            }
            return (int)Convert.ToInt32(s);
        }

        /// <summary>
        /// Each character becomes the hex digit of its position in RegAlphabet; every field decode
        /// starts with this step.
        /// </summary>
        internal static string RandomCharsToHexStr(String RandChars)
        {
            string s = "";
            for (int i = 0; i < Length(RandChars); i++)
            {
                s = s + IntToHex(Pos(RandChars[i], RegAlphabet), 1);
            }
            return s;
        }

        /// <summary>
        /// Reverses RandomCharsToHexStr, turning each hex digit into the alphabet character at that
        /// position.
        /// </summary>
        internal static string HexToRandomChars(String HexChars)
        {
            string s = "";
            for (int i = 0; i < HexChars.Length; i++)
            {
                s = s + RegAlphabet[Convert.ToInt32(HexChars[i].ToString(), 16)];
            }
            return s;
        }


		/// <summary>
		/// HexNumber parses bare hex digits with no "0x" prefix.
		/// </summary>
		private static int HexStrToInt(string input)
		{
			return int.Parse(input, System.Globalization.NumberStyles.HexNumber);
		}

		private static long HexStrToInt64(string input)
		{
			return long.Parse(input, System.Globalization.NumberStyles.HexNumber);
		}
        #endregion Conversions


        #region LocalFunctions


        /// <summary>
        /// Always throws, so code after a call to this method does not run.
        /// </summary>
        private static void ErrMessage(string message)
		{
			throw new EvolutionException(message);
		}

		/// <summary>
		/// Reverses Trunc, turning a day count from the OLE Automation epoch back into a date.
		/// </summary>
		private static DateTime IntToDate(int days)
		{
			return new DateTime(1899, 12, 30).AddDays(days);
		}
        #endregion LocalFunctions
    }

}
