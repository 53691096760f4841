/*
 * Converts non-null Oracle values into preview values according to the Oracle type name. DATE
 * becomes a day-first string. Provider timestamps are unwrapped to DateTime. Day-to-second
 * intervals are rendered day-first, and year-to-month intervals go through YMInterval. Any case
 * that does not return early passes its possibly unwrapped value on to the base converter.
 */
using System;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators.Oracle;
using Devart.SytaTor.Oracle;
using Devart.Data.Oracle;

namespace yrJN
{
    /// <summary>
    /// Converts data values and prepares them for preview.
    /// </summary>
    internal class OraclePreviewValueConverter : BasePreviewValueConverter
    {
        /// <summary>
        /// TimeSpan custom formats never emit a sign, so negative spans need a literal leading
        /// minus. For example, minus 1 day 2 hours gives "-01.02:00:00.000".
        /// </summary>
        string TimeShiftFormat = "\\-dd\\.hh\\:mm\\:ss\\.fff";

        /// <summary>
        /// Must be return object with not null value.
        /// </summary>
        protected override object PrepareNotNullValue(string typeName, object value)
        {
            switch (typeName)
            {
                case "DATE":
                {
                    string formatString = "dd/MM/yyyy HH:mm:ss";
                    // The value must be a DateTime here. The "/" in the format prints the current
                    // culture's date separator, and HH gives a 24-hour clock.
                    return ((DateTime) value).ToString(formatString); // string value
                }
                case "TIMESTAMP":
                {
                    // Only the timestamp is unwrapped to DateTime; the formatting itself is left
                    // to the base converter.
                    if (value is OracleTimeStamp)
                        value = ((OracleTimeStamp) value).Value;
                    break;
                }
                case "INTERVAL DAY TO SECOND":
                {
                    if (value is TimeSpan)
                    {
                        TimeSpan span = (TimeSpan) value;
                        return span.ToString(span < TimeSpan.Zero ? TimeShiftFormat : "dd\\.hh\\:mm\\:ss\\.fff");
                    }
                    if (value is OracleIntervalDS)
                    {
                        // The provider's own interval type keeps its native text form.
                        return value.ToString(); // string value
                    }
                    break;
                }
                case "INTERVAL YEAR TO MONTH":
                    if (value is OracleIntervalYM)
                    {
                        OracleIntervalYM ymInterval = (OracleIntervalYM) value;
                        // Rebuilds the value as YMInterval from the provider's Years and Months,
                        // so the preview uses YMInterval's text.
                        return new YMInterval(ymInterval.Years, ymInterval.Months).ToString();
                    }
                    break;
                case "TIMESTAMP WITH TIME ZONE":
                case "TIMESTAMP WITH LOCAL TIME ZONE":
                {
                    if (value is OracleTimeStamp)
                    {
                        OracleTimeStamp temp = (OracleTimeStamp) value;
                        // The DateTimeOffset constructor throws if the DateTime's Kind conflicts
                        // with the offset.
                        DateTimeOffset dto = new DateTimeOffset(temp.Value, temp.TimeZoneOffset);

                        // The wall-clock time is restored with UTC kind. For example, 10:00 at
                        // +03:00 has a UtcDateTime of 07:00, and adding the offset gives 10:00
                        // again.
                        value = dto.UtcDateTime + dto.Offset;
                    }
                    break;
                }
            }
            return base.PrepareNotNullValue(typeName, value);
        }
    }
}
