using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlTypes;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SyreTra
{
    /// <summary>
    /// Provides various extension and utility methods for general use.
    /// </summary>
    public static class Utils
    {
        #region Sql Utils

        internal static String SqlEscape(String input)
        {
            // Doubles each single quote so the text can sit inside a quoted SQL literal, e.g. it's
            // becomes it''s.
            return Regex.Replace(input, "'", "''");
        }

        internal static String SqlEscape(String input, String arg0)
        {
            // Only arg0 is escaped; the format string is used as given. A null arg0 throws
            // NullReferenceException.
            return String.Format(input, arg0.Replace("'", "''"));
        }
        #endregion

        #region Number Calculation Utils
        /// <summary>
        /// Rounds the input value to the number of decimals specified.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static Double Round(Double value, Int32 precision, MidpointRounding mode)
        {
            // Scales by one extra digit so the digit just past the kept precision lands in the
            // units place, then rounds off floating-point noise and truncates to read it. With
            // precision 2, 2.675 is stored just below 2.675, so the scaled 2674.99... becomes dd =
            // 2675.
            double dd = Math.Ceiling(Math.Truncate(Math.Round(value * Math.Pow(10, precision + 1), precision)));
            // A final digit of 5 marks a midpoint. Adding 1 to dd pushes the value just past it so
            // the next rounding goes up: 2.676, then 2.68 rather than 2.67. For a negative dd the
            // added 1 moves toward zero instead, so CurrencyRound passes only absolute values.
            if (dd % 5 == 0 && dd % 10 != 0)
            {
                return Math.Round((dd + 1) / Math.Pow(10, precision + 1), precision, mode);
            }
            else
            {
                // Without a midpoint digit, plain rounding in the requested mode is enough.
                return Math.Round(value, precision, mode);
            }
        }

        /// <summary>
        /// Rounds the input value to the number of decimals specified in the db for currency
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static Double CurrencyRound(Double value)
        {
            Double roundedValue;

            // Rounds the magnitude and restores the sign, so with two decimals -2.675 gives -2.68,
            // mirroring the positive case.
            if (value < 0)
            {
                value = Math.Abs(value);
                roundedValue = Round(value, Defaults.CURRENCY_PRECISION, MidpointRounding.AwayFromZero);
                roundedValue *= -1;
            }
            else
            {
                roundedValue = Round(value, Defaults.CURRENCY_PRECISION, MidpointRounding.AwayFromZero);
            }

            return roundedValue;
        }

        /// <summary>
        /// Rounds the input value to the number of decimals specified in the db for exchange rates
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static Double ExchangeRateRound(Double value)
        {
            return Round(value, Defaults.EXCHANGE_RATE_PRECISION, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds the input value to the number of decimals specified for inventory decimals
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static double InventoryCostPriceRound(double value)
        {
            return Round(value, Defaults.STDefaults.iCostDecimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds the input value to the number of decimals specified for inventory decimals
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static double InventorySellingPriceRound(double value)
        {
            return Round(value, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Rounds the input retail selling amount to the number of decimals specified for inventory decimals
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static double RetailSellingAmountRound(double value)
        {
            return Round(value, Defaults.STDefaults.Decimals, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Converts the intput currency value to the foreign value using the given rate value and rounds the result
        /// </summary>
        /// <param name="value"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        internal static Double FromCurrencyRounded(Double value, Double exchangeRate)
        {
            return CurrencyRound(FromCurrency(value, exchangeRate));
        }

        /// <summary>
        /// Converts the intput currency vlaue to the foreign value using the given rate value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        internal static Double FromCurrency(Double value, Double exchangeRate)
        {
            // A rate of zero means no conversion and returns the value unchanged. The rate is
            // rounded to exchange-rate precision before multiplying. For example, 100 at rate 0.5
            // gives 50.
            return exchangeRate == 0d ? value : value * ExchangeRateRound(exchangeRate);
        }

        /// <summary>
        /// Converts the intput foreign value to the local value using the given rate value and rounds the result
        /// </summary>
        /// <param name="value"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        internal static Double ToCurrencyRounded(Double value, Double exchangeRate)
        {
            return CurrencyRound(ToCurrency(value, exchangeRate));
        }

        /// <summary>
        /// Converts the intput forein value to the local value using the given rate value
        /// </summary>
        /// <param name="value"></param>
        /// <param name="exchangeRate"></param>
        /// <returns></returns>
        internal static Double ToCurrency(Double value, Double exchangeRate)
        {
            // This is the inverse of FromCurrency and divides by the rounded rate, so 50 at rate
            // 0.5 gives 100. The zero check also keeps the division from producing infinity.
            return exchangeRate == 0d ? value : value / ExchangeRateRound(exchangeRate);
        }

        internal static Double GetRate(Double local, Double foreign)
        {
            // The rate is local per foreign unit: 200 local for 100 foreign gives 2. A foreign
            // amount of zero yields infinity, or NaN when local is zero too.
            return ExchangeRateRound(local / foreign);
        }
        
        /// <summary>
        /// Compares the two input values to the number of decimals specified in the db for currency and returns -1 if value1 is smaller, 1 if the value2 is smaller and 0 if they are the same
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        internal static Int32 CurrencyCompare(Double value1, Double value2)
        {
            // Rounds the difference, not each value, so values closer than half a currency unit
            // compare equal. With two decimals 1.004 and 1.006 are equal, though they would round
            // separately to 1.00 and 1.01.
            if (CurrencyRound(value1 - value2) != 0)
            {
                return (value1 > value2) ? 1 : -1;
            }
            return 0;
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for a long outside the Int32 range rather than
        /// wrapping.
        /// </summary>
        internal static int TransitionIntDownCast(long input)
        {
            return Convert.ToInt32(input);
        }

        /// <summary>
        /// Compares the two input values to the number of decimals specified in the db for exchange rates and returns -1 if value1 is smaller, 1 if the value2 is smaller and 0 if they are the same
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        internal static Int32 ExchangeRateCompare(Double value1, Double value2)
        {
            if (ExchangeRateRound(value1 - value2) != 0)
            {
                return (value1 > value2) ? 1 : -1;
            }
            return 0;
        }

        /// <summary>
        /// Compares the absolute value of value1 to the absolute value of value param to the number of decimals specified in the db for currency and returns -1 if value1 is smaller, 1 if the value2 is smaller and 0 if they are the same
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        internal static Int32 CurrencyCompareAbs(Double value1, Double value2)
        {
            return Utils.CurrencyCompare(Math.Abs(value1), Math.Abs(value2));
        }

        /// <summary>
        /// Compares the two input values to the number of decimals specified in the db for currency and returns true if they are the same
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        internal static Boolean CurrencyEquals(Double value1, Double value2)
        {
            return Utils.CurrencyCompare(value1, value2) == 0;
        }
        #endregion

        /// <summary>
        /// Returns a string with the first maxlength characters of the string, appened with ... if ellipses is true
        /// VERY IMPORTANT: Ellipses are counted IN the length
        /// </summary>
        /// <param name="value"></param>
        /// <param name="maxlength"></param>
        /// <param name="ellipses"></param>
        /// <returns></returns>
        public static string TrimString(string value, int maxlength, bool ellipses)
        {
            if (value.Length > maxlength)
            {
                // The ellipsis counts toward maxlength: "abcdefgh" with 6 gives "abc...". Below 3
                // there is no room for it, so the text is cut plainly.
                if (ellipses && maxlength >= 3)
                {
                    return value.Substring(0, maxlength - 3) + "...";
                }
                return value.Substring(0, maxlength);
            }
            return value;
        }



        #region Coalesce methods
        internal static String Coalesce(object input, String defaultVal)
        {
            // DBNull from a data reader counts as missing, the same as null.
            if (input == null || input == DBNull.Value)
                return defaultVal;
            else
                return input.ToString();
        }

        internal static String Coalesce(SqlString input, String defaultVal)
        {
            if (input.IsNull)
                return defaultVal;
            else
                return input.Value;
        }

        internal static Int32 Coalesce(SqlInt32 input, Int32 defaultVal)
        {
            if (input.IsNull)
                return defaultVal;
            else
                return input.Value;
        }

        /// <summary>
        /// The Int32 default widens to Int64.
        /// </summary>
        internal static Int64 Coalesce(SqlInt64 input, Int32 defaultVal)
        {
            if (input.IsNull)
                return defaultVal;
            else
                return input.Value;
        }

        internal static Double Coalesce(SqlDouble input, Double defaultVal)
        {
            if (input.IsNull)
                return defaultVal;
            else
                return input.Value;
        }
        #endregion

        #region Tax-related methods
        internal static double CalcTaxFromIncl(double amount, double rateInt)
        {
            // rateInt is a percentage. At exactly 100 the whole amount is returned as tax, where
            // the formula would give half of it.
            if (rateInt == 100)
                return amount;
            else
                return amount - (amount / (1 + (rateInt / 100)));
        }

        internal static double CalcTaxFromExcl(double amount, double rateInt)
        {
            // 100 at 15% gives 15.
            return amount * rateInt / 100;
        }

        internal static double AddTax(double amount, double rateInt)
        {
            // 100 at 15% gives 115.
            return amount + CalcTaxFromExcl(amount, rateInt);
        }

        internal static double RemoveTax(double amount, double rateInt)
        {
            // 115 at 15% gives 100. At a 100% rate the result is 0.
            return amount - CalcTaxFromIncl(amount, rateInt);
        }
        #endregion

        #region Discount methods

        /// <summary>
        /// Applies a discount to the original value
        /// </summary>
        /// <param name="originalValue"></param>
        /// <param name="discountPercent"></param>
        /// <returns></returns>
        internal static double ApplyDiscount(double originalValue, double discountPercent)
        {
            // 200 with a 10% discount gives 180. A discount above 100 gives a negative value.
            return originalValue * (1 - (discountPercent / 100));
        }

        /// <summary>
        /// Reverses a discount applied to a value and rounds the result to the currecny roudning rules
        /// </summary>
        /// <param name="discountedValue"></param>
        /// <param name="discountPercent"></param>
        /// <returns></returns>
        internal static double ReverseDiscountCurrency(double discountedValue, double discountPercent)
        {
            return CurrencyRound(ReverseDiscount(discountedValue, discountPercent));
        }

        /// <summary>
        /// Reverses a discount applied to a value
        /// </summary>
        /// <param name="discountedValue"></param>
        /// <param name="discountPercent"></param>
        /// <returns></returns>
        internal static double ReverseDiscount(double discountedValue, double discountPercent)
        {
            // At 100% or more the divisor would be zero or negative, so 0 is returned. Otherwise
            // 180 with 10% gives back 200.
            if (discountPercent >= 100)
                return 0;
            else
                return discountedValue / (1 - (discountPercent / 100));
        }
        #endregion

        #region TaxBeforeDiscount methods

        /// <summary>
        /// Calculate the tax percentage using the given values and rounds the result to the currency rounding rules
        /// </summary>
        /// <param name="taxValue"></param>
        /// <param name="exclBeforeDisc"></param>
        /// <returns></returns>
        internal static double TaxBeforeDiscountCurrency(double taxValue, double exclBeforeDisc)
        {
            return CurrencyRound(TaxBeforeDiscount(taxValue, exclBeforeDisc));
        }

        /// <summary>
        /// Calculate the tax percentage using the given values
        /// </summary>
        /// <param name="taxValue"></param>
        /// <param name="exclBeforeDisc"></param>
        /// <returns></returns>
        internal static double TaxBeforeDiscount(double taxValue, double exclBeforeDisc)
        {
            // Returns a percentage: 15 tax on 100 gives 15. A zero base returns 0 instead of
            // dividing by zero.
            if (taxValue == 0 || exclBeforeDisc == 0)
                return 0;
            else
                return taxValue / exclBeforeDisc * 100;
        }
        #endregion

        #region Price Round methods
        /// <summary>
        /// Rounds a cost price to the specified number of decimal places
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double CostPriceRound(double value)
        {
            return CeilingWithPlaces(value, Defaults.STDefaults.iCostDecimals);
        }


        /// <summary>
        /// Rounds a selling price to the specified number of decimal places
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static double SellingPriceRound(double value)
        {
            return CeilingWithPlaces(value, Defaults.STDefaults.Decimals);
        }

        private static double CeilingWithPlaces(double input, int places)
        {
            // Reads the scale byte from the decimal flags word, which is the number of decimal
            // places the value carries once converted to decimal. Casting NaN, infinity or a value
            // beyond decimal range throws OverflowException.
            int decimalPlacesInInput = BitConverter.GetBytes(decimal.GetBits((decimal)input)[3])[2];
            double res = input;

            // Rounds one place at a time, from the input's own scale down to places, with banker's
            // rounding at each step. If the input already has fewer places than requested, the
            // loop does not run and the value comes back unchanged, so 2.5 with three places stays
            // 2.5.
            for (int cnt = decimalPlacesInInput; cnt >= places; cnt--) {
                res = Math.Round(res, cnt, MidpointRounding.ToEven);
            }

            return res;
        }

        #endregion

        public static string LastCharString(string s, int charLength)
        {
            // Returns the last charLength characters, so "abcdef" with 2 gives "ef". A request at
            // or beyond the length returns the whole string.
            return charLength >= s.Length ? s : s.Substring(s.Length - charLength);
        }

        #region Collection members Utility methods
        internal static bool IsNullOrValue<T>(T value, T valueToCheck)
        {
            return (object.Equals(value, null) || object.Equals(value, valueToCheck));
        }

        internal static bool IsNullOrEmpty(CollectionBase collection)
        {
            // Only the count is tested, so the collection itself must not be null. The null check
            // in IsNullOrValue never matches an Int32.
            return Utils.IsNullOrValue<Int32>(collection.Count, 0);
        }


        /// <summary>
        /// Checks if the given value is of the given type and returns the name of the type as memInfo
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="value"></param>
        /// <param name="type"></param>
        /// <param name="memInfo"></param>
        /// <returns></returns>
        internal static bool IsOfType<T>(T value, System.Type type, out string memInfo)
        {
            memInfo = type.Name;
            // Only an exact type match counts, so a derived type returns false. memInfo is set
            // either way, and a null value throws.
            return value.GetType() == type;
        }


        /// <summary>
        /// Compares the value to check with valueToCheck and returns returnValue if the values are equal and value otherwise
        /// </summary>
        /// <param name="value"></param>
        /// <param name="valueToCheck"></param>
        /// <param name="returnValue"></param>
        /// <returns></returns>
        internal static T ReturnValue<T>(T value, T valueToCheck, T returnValue)
        {
            return object.Equals(value, valueToCheck) ? (T)Convert.ChangeType(returnValue, typeof(T)) : (T)Convert.ChangeType(value, typeof(T));
        }
        #endregion

        #region String Conversion Actions
        internal static SqlXml StringToSqlXML(string xmlData)
        {
            return new SqlXml(new MemoryStream(new UTF8Encoding().GetBytes(xmlData)));
        }

        internal static String CharStrIns(String input, String arg0, String arg1)
        {
            // arg0 should occur in arg1, and input goes right after its first occurrence: "X",
            // "ab", "cabd" gives "cabXd". If arg0 is absent, IndexOf returns -1 and the insert
            // lands at arg0.Length - 1.
            int ind = arg1.IndexOf(arg0);

            int len = arg0.Length;
            return arg1.Insert(ind + len, input);
        }

        #endregion

        #region MaxDate compare
        /// <summary>
        /// Returns maximum date
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static DateTime MaxDate(DateTime x, DateTime y)
        {
            // Comparing in UTC lets Local and Utc kinds compare by instant, with Unspecified
            // treated as local. The original value is returned, not the converted one, and a tie
            // returns y.
            return (x.ToUniversalTime() > y.ToUniversalTime()) ? x : y;
        }

        /// <summary>
        /// Returns minimum date
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static DateTime MinDate(DateTime x, DateTime y)
        {
            return (x.ToUniversalTime() < y.ToUniversalTime()) ? x : y;
        }
        #endregion

        #region Value comparer
        /// <summary>
        /// Returns if the value is bigger than or equal to the given
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        public static Boolean IsGreaterOrEqual(double value1, double value2)
        {
            // If either value is NaN, Math.Max returns NaN and the result is false.
            return ((value1 == value2) || Math.Max(value1, value2) == value1);
        }
        #endregion

        #region Split string with delimiter
        /// <summary>
        /// Split the string chosen delimiter
        /// </summary>
        /// <param name="value"></param>
        /// <param name="delimiter"></param>
        /// <returns></returns>
        internal static Object[] Parse(String value, Char delimiter)
        {
            // The string[] from Split is held as object[] through array covariance, so storing a
            // non-string into it throws ArrayTypeMismatchException.
            Object[] parsedValues = value.Split(delimiter);
            return parsedValues;
        }
        #endregion

        #region Typed List to Datable

        /// <summary>
        /// Coverts the IList object to the DataTable
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        internal static DataTable ToDataTable<T>(IList<T> list)
        {
            Type type = typeof(T); PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(type); DataTable table = new DataTable();

            foreach (PropertyDescriptor prop in properties)
            {
                // DataColumn cannot take Nullable<T>, so nullable properties use the underlying
                // type and nulls are stored as DBNull.
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }

            object[] values = new object[properties.Count];

            foreach (T item in list)
            {
                // properties[i] lines up with column i because the columns were added in the same
                // order.
                for (int i = 0; i < values.Length; i++) { values[i] = properties[i].GetValue(item) ?? DBNull.Value; }
                table.Rows.Add(values);
            }

            return table;
        }
        #endregion

        #region Limit string length

        /// <summary>
        /// Returns the data with only the first X characters provides in the length param
        /// NOTE: Use this method whenever you insert a value smaller than a database column length
        /// </summary>
        /// <param name="data"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        internal static string LimitTo(string data, int length)
        {
            // Null comes back as null, not as an empty string.
            if (data != null && data.Length > length)
            {
                return data.Substring(0, length);
            }
            return data;
        }

        public class LimitedQueue : Queue
        {
            private int limit = -1;
            public int Limit
            {
                get { return this.limit; }
                set { this.limit = value; }
            }
            /// <summary>
            /// The limit also sets the initial capacity.
            /// </summary>
            public LimitedQueue(int limit) : base(limit) { Limit = limit; }

            /// <summary>
            /// This hides Queue.Enqueue rather than overriding it, so the limit applies only
            /// through a LimitedQueue reference. At the limit the oldest item is dropped first:
            /// with limit 3, a fourth item evicts the first.
            /// </summary>
            public void Enqueue(Object item)
            {
                if (this.Count >= Limit)
                {
                    this.Dequeue();
                }
                base.Enqueue(item);
            }
        } 
        #endregion

        #region Truncate
        internal static double Truncate(double value)
        {
            int decimalsToUse = Defaults.CURRENCY_PRECISION;
            double decimalPowerToUse = (double)Math.Pow(10, decimalsToUse);
            // Cuts toward zero at currency precision. With two decimals, 1.239 gives 1.23 and
            // -1.239 gives -1.23.
            return Math.Truncate(decimalPowerToUse * value) / decimalPowerToUse;
        }

        #endregion

        #region Random Number Generator

        /// <summary>
        /// Generates a random number up to the
        /// specified maximum value
        /// </summary>
        /// <param name="max">Highest value of the generated random number</param>
        /// <returns>Random number</returns>
        public static int Random(int max)
        {
            // The range is 0 up to, but not including, max.
            return Random(0, max);
        }

        /// <summary>
        /// Generates a random number between the specified range
        /// </summary>
        /// <param name="min">Smallest value of the generated random number</param>
        /// <param name="max">Highest value of the generated random number</param>
        /// <returns>Random number</returns>
        public static int Random(int min, int max)
        {
            // max is exclusive. Equal bounds return min, and min above max returns 0.
            if (min > max)
                return 0;
            lock (randomLock)
            {
                return randomGenerator.Next(min, max);
            }
        }

        private static readonly System.Random randomGenerator = new System.Random();
        private static readonly object randomLock = new object();
        #endregion

        #region Enum Descriptions 

        internal static string GetEnumDescription(Enum enumVal) {
            var attr = GetAttributeOfType<DescriptionAttribute>(enumVal);
            // Every member passed in must carry a DescriptionAttribute; otherwise attr is null and
            // this line throws.
            return attr.Description;
        }

        static T GetAttributeOfType<T>(Enum enumVal) where T:System.Attribute {
            var type = enumVal.GetType();
            // The value must be a single named member. A combined or undefined value has no
            // matching member, and memInfo[0] throws.
            var memInfo = type.GetMember(enumVal.ToString());
            var attributes = memInfo[0].GetCustomAttributes(typeof(T), false);
            return (attributes.Length > 0) ? (T)attributes[0] : null;
        }
        #endregion
    }
}
