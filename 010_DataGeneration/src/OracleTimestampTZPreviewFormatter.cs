/*
 * Formats timestamp previews as day/month/year with milliseconds, adding the zone only for
 * DateTimeOffset values; null and DBNull pass through.
 */
using System;
using Devart.Data.Oracle;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace yrJN
{
	[DgRegisterIgnore]
	internal class OracleTimestampTZPreviewFormatter : IDgPreviewFormatter
	{
		public object Format(object value)
		{
			if (Convert.IsDBNull(value) || value == null)
			{
				return value;
			}

			if (value is OracleTimeStamp)
			{
				OracleTimeStamp timeStamp = (OracleTimeStamp)value;
				// An OracleTimeStamp becomes its wall-clock DateTime in its own offset, so it is
				// printed by the last branch without a zone.
				DateTimeOffset offsetValue = new DateTimeOffset(timeStamp.Value, timeStamp.TimeZoneOffset);
				value = offsetValue.UtcDateTime + offsetValue.Offset;
			}

			if (value is DateTimeOffset)
			{
				return ((DateTimeOffset)value).ToString("dd/MM/yyyy HH:mm:ss.fff zzz");
			}

			return ((DateTime)value).ToString("dd/MM/yyyy HH:mm:ss.fff");
		}
	}
}
