/*
 * Formats interval previews; null and DBNull pass through, and non-TimeSpan values use ToString.
 */
using System;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace yrJN
{
	[DgRegisterIgnore]
	internal class OracleDSIntervalPreviewFormatter : IDgPreviewFormatter
	{
		public object Format(object value)
		{
			if (Convert.IsDBNull(value) || value == null)
			{
				return value;
			}

			if (value is TimeSpan)
			{
				TimeSpan interval = (TimeSpan)value;
				// Custom TimeSpan formats omit the sign, so negatives get a literal minus: -1 day
				// -2 h gives "-01.02:00:00.000".
				return interval.ToString(interval < TimeSpan.Zero ? "\\-dd\\.hh\\:mm\\:ss\\.fff" : "dd\\.hh\\:mm\\:ss\\.fff");
			}

			return value.ToString();
		}
	}
}
