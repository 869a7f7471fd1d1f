/*
 * Checks SARS identity, income tax and registration numbers as strings, returning true or false.
 * ValidateString is the shared character filter, and the identity and tax checks copy its message
 * into the caller's ErrMessage. The tax check adds a Luhn-style weighted sum over the first nine
 * digits. The registration check either hands NPO numbers to
 * SARSValidRegistration_NGORegNumValidated or checks a leading year and a two-digit suffix. All
 * methods are static and share no state.
 */
namespace SyreTra.Internal {
    using System;
    using System.Text.RegularExpressions;

    internal sealed class TaxIdentification {
        /// <summary>
        /// Selects which characters ValidateString accepts: ASCII letters, ASCII digits, or both.
        /// </summary>
        internal enum TValidateOptions {
            vo_Strings,
            vo_Numbers,
            vo_Both
        };

        /// <summary>
        /// Tests the whole string first, and only on failure scans it character by character to
        /// name the first offender. An empty string fails the pattern but leaves ErrMessage empty,
        /// because there is no character to scan.
        /// </summary>
        internal static bool ValidateString(string CheckStr, TValidateOptions ValidItems, ref string ErrMessage) {
            bool Result = true;
            ErrMessage = "";
            switch (ValidItems) {
                case TValidateOptions.vo_Strings:
                    Result = Regex.IsMatch(CheckStr, @"^[a-zA-Z]+$");
                    if (!Result) {
                        foreach (char m in CheckStr) {
                            if (!Regex.IsMatch(m.ToString(), @"^[a-zA-Z]+$")) {
                                ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.", m);
                                break;
                            }
                        }
                    }
                    break;

                case TValidateOptions.vo_Numbers:
                    Result = Regex.IsMatch(CheckStr, @"^[0-9]+$");
                    if (!Result) {
                        foreach (char m in CheckStr) {
                            if (!Regex.IsMatch(m.ToString(), @"^[0-9]+$")) {
                                ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.", m);
                                break;
                            }
                        }
                    }
                    break;

                case TValidateOptions.vo_Both:
                    Result = Regex.IsMatch(CheckStr, @"^[a-zA-Z0-9]+$");
                    if (!Result) {
                        foreach (char m in CheckStr) {
                            if (!Regex.IsMatch(m.ToString(), @"^[a-zA-Z0-9]+$")) {
                                ErrMessage = string.Format("Invalid character [{0}] found in string. Please remove.", m);
                                break;
                            }
                        }
                    }
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Accepts a number when ValidateString reports no bad character and the number has exactly
        /// 13 characters; no check digit is computed. An empty input passes the scan without a
        /// message and then fails the length test.
        /// </summary>
        internal static bool Modules10SARSValidID(string ANumber, ref string ErrMessage) {
            bool Result;
            string TempVal = string.Empty;

            ValidateString(ANumber, TValidateOptions.vo_Numbers, ref TempVal);
            ErrMessage = TempVal;

            Result = string.IsNullOrEmpty(TempVal);
            if (Result) Result = (ANumber.Length == 13);
            return Result;
        }
        internal static bool Modules10SARSValidTax(string ANumber, ref string ErrMessage) {
            bool Result;
            int i;
            string TempVal = string.Empty;

            ValidateString(ANumber, TValidateOptions.vo_Numbers, ref TempVal);
            ErrMessage = TempVal;
            // An empty number leaves no message here, so it is rejected explicitly before the
            // checksum reads the last digit.
            Result = string.IsNullOrEmpty(TempVal) && ANumber.Length > 0;
            if (Result) {
                int n = 0;
                int Tot = 0;
                // Only positions 0 to 8 add to the total. Even positions are doubled, and a
                // two-digit product is reduced to the sum of its digits; odd positions are added
                // as they are. For 0123456789 the total is 0+1+4+3+8+5+3+7+7 = 38.
                for (i = 0; i < ANumber.Length; i++) {
                    if (i % 2 == 0 && i < 9) {
                        n = Convert.ToInt32(new string(new char[] { ANumber[i] })) * 2;
                        if (n > 9)
                            n = Convert.ToInt32(Convert.ToString(n)[0].ToString()) + Convert.ToInt32(Convert.ToString(n)[1].ToString());
                        Tot += n;
                    } else if (i % 2 != 0 && i < 9) {
                        char[] value = new char[1] { ANumber[i] };
                        var c = new string(value);
                        Tot += Convert.ToInt32(c);
                    }
                }
                // The expected check digit is ten minus the last digit of the total, with 10
                // folded to 0, and it must equal the final character. For a total of 38 that is 2,
                // so 0123456789, which ends in 9, fails.
                var LastDigit = Convert.ToInt32(Convert.ToString(Tot)[Convert.ToString(Tot).Length - 1].ToString());
                var Multiples = 10 - LastDigit;
                if (Multiples == 10) {
                    Multiples = 0;
                }
                Result = (Multiples == Convert.ToInt32(ANumber[ANumber.Length - 1].ToString()));
            }
            return Result;
        }

        /// <summary>
        /// Removes every NPO, collapses each run of whitespace to a single space, and then requires
        /// exactly six characters, all digits. So 123456NPO passes, while 123 456 NPO fails on its
        /// spaces.
        /// </summary>
        internal static bool SARSValidRegistration_NGORegNumValidated(string RegNumber) {
            string s = RegNumber.Replace("NPO", string.Empty);
            Regex r = new Regex(@"\s+");
            s = r.Replace(s, " ");
            var Result = (s.Length == 6);
            if (Result) {
                foreach (char m in s) {
                    if (!Regex.IsMatch(m.ToString(), @"^[0-9]+$")) { Result = false; break; }
                }
            }
            return Result;
        }

        internal static bool SARSValidRegistration(string ANumber, ref string ErrMessage) {
            string[] aCode = { "06", "07", "08", "09", "10", "11", "20", "21", "22", "23", "24", "25", "26" };
            string TempVal;
            bool Separated, Processed;
            int TempInt;
            bool Validated = false;

            ErrMessage = string.Empty;

            bool Result = (ANumber.Trim().Length >= 6);
            // The NPO path is taken only when NPO appears after the first character, and its
            // result replaces the general format check.
            if (Result && (ANumber.IndexOf("NPO") > 0)) {
                Validated = true;
                Result = SARSValidRegistration_NGORegNumValidated(ANumber);
            }
            if (Result && !Validated) {
                TempVal = string.Empty;
                Processed = false;
                // The first four characters must all be digits, read as a year from 1900 to the
                // current year. The trimmed length test above guarantees that these indexes exist.
                for (int j = 0; j < 4; j++) {
                    if (Regex.IsMatch(ANumber[j].ToString(), @"^[0-9]+$")) {
                        TempVal = TempVal + ANumber[j].ToString();
                    } else {
                        Processed = true;
                        break;
                    }
                }
                if (Processed) {
                    Result = false;
                } else {
                    TempInt = Convert.ToInt32(TempVal);
                    if ((TempInt < 1900) || (TempInt > DateTime.Now.Year)) {
                        Result = false;
                    }
                    if (Result) {
                        Separated = false;
                        // The last two characters must match one of the codes in aCode, so
                        // 2010/123456/07 passes with year 2010 and suffix 07.
                        string testStr = ANumber.Substring((ANumber.Length - 2), 2);
                        for (int i = 0; i < aCode.Length; i++) {
                            if (testStr.Contains(aCode[i])) {
                                Separated = true;
                                break;
                            }
                        }
                        Result = Separated;
                    }
                }
            }
            return Result;
        }
    }
}
