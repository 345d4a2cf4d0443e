/*
 * Converts loosely typed values to int, string, DateTime, decimal or double by parsing their
 * ToString text. Instead of throwing, each method returns a fallback when the value is null or
 * does not parse.
 */
using System;

namespace Selrerex.WX.Framework
{
    public class ConvertHelper
    {
        public static int ToInt(object num)
        {
            int returnValue = 0;

            if (num != null)
            {
                // TryParse leaves 0 on failure, so null, "abc" and even "12.5" all yield 0.
                int.TryParse(num.ToString(), out returnValue);
            }
            return returnValue;
        }

        public static int ToInt(object num, int defaultVal)
        {
            int returnValue = 0;
            if (num != null)
            {
                // Only text that does not parse gives the default, so ToInt("0", 5) returns 0.
                if (!int.TryParse(num.ToString(), out returnValue))
                    return defaultVal;
            }
            else
            {
                return defaultVal;
            }
            return returnValue;
        }
        /// <summary>
        /// Object转换为string
        /// </summary>
        /// <param name="num">Object</param>
        /// <returns></returns>
        public static string ToString(object num)
        {
            // Null becomes an empty string; anything else uses its own ToString.
            if (num == null)
            {
                return string.Empty;
            }
            return num.ToString();
        }
        /// <summary>
        /// Object转换为DateTime
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DateTime ToDateTime(object obj)
        {
            DateTime dt = DateTime.MinValue;

            if (obj != null)
            {
                // A failed parse sets dt to DateTime.MinValue, the same value returned for null.
                DateTime.TryParse(obj.ToString(), out dt);
                return dt;
            }

            return dt;
        }
        /// <summary>
        /// Object转换为Decimal
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns></returns>
        public static decimal ToDecimal(object obj)
        {
            decimal returnValue = 0m;
            if (obj != null)
            {
                // Parsing uses the current culture's number format, and unparseable text yields 0.
                decimal.TryParse(obj.ToString(), out returnValue);
            }
            return returnValue;
        }
        /// <summary>
        /// Object转换为Double
        /// </summary>
        /// <param name="obj">Object</param>
        /// <returns></returns>
        public static double ToDouble(object obj)
        {
            double returnValue = 0.0;
            if (obj != null)
            {
                double.TryParse(obj.ToString(), out returnValue);
            }
            return returnValue;
        }

    }
}
