/*
 * Formats the current local time as text, using a fixed invariant-culture pattern chosen by a SQL
 * Server temporal type name. The pattern comes either from the case-insensitive table below or
 * from a shorter pattern that stops at whole seconds.
 */
namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag
{
    using System;
    using System.Globalization;

    public static class DateTimeHelper
    {
        /// <summary>
        /// Keys compare case-insensitively, so "DateTime2" finds the datetime2 pattern. The quoted
        /// ' ' in each pattern is a literal space between the date and the time.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<string, string> formats = new System.Collections.Generic.Dictionary<string, string>(6, StringComparer.OrdinalIgnoreCase)
        {
            { "time", "HH:mm:ss.fffffff" },
            { "date", "yyyy-MM-dd" },
            { "datetime", "yyyy-MM-dd' 'HH:mm:ss.fff" },
            { "datetime2", "yyyy-MM-dd' 'HH:mm:ss.fffffff" },
            { "smalldatetime", "yyyy-MM-dd' 'HH:mm:ss" },
            { "datetimeoffset", "yyyy-MM-dd' 'HH:mm:ss.fffffff zzz" }
        };

        public static string GetDateTimeFormat(string type)
        {
            // The indexer throws KeyNotFoundException for a name that is not in the table, and
            // ArgumentNullException for null.
            return formats[type];
        }

        private static string FormatNow(string format)
        {
            // Invariant formatting keeps ':' as the time separator and Gregorian digits whatever
            // the user's locale is, so the text always matches the SQL literal layout.
            return DateTime.Now.ToString(format, CultureInfo.InvariantCulture.DateTimeFormat);
        }

        public static string GetNowDateTime(string type)
        {
            return FormatNow(formats[type]);
        }

        public static string GetNowDateTimeShort(string type)
        {
            string format = "yyyy-MM-dd' 'HH:mm:ss";
            // Unlike the table lookup, these comparisons are case-sensitive, and nothing throws
            // here. "TIME", null or an unknown name all fall back to the date-and-time pattern.
            if (type == "time")
            {
                format = "HH:mm:ss";
            }
            else if (type == "date")
            {
                format = "yyyy-MM-dd";
            }

            return FormatNow(format);
        }
    }
}
