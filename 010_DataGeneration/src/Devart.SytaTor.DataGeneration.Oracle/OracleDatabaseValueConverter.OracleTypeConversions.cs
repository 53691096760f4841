using System;
using Devart.Data.Oracle;

namespace Devart.SytaTor.DataGeneration.Oracle
{
	internal partial class OracleDatabaseValueConverter
	{
		private bool ConvertToOracleString(DgColumnType c, object s, out object t)
		{
			return this.ConvertToString(c, s, out t);
		}

		private bool ConvertToOracleIntervalDS(DgColumnType c, object s, out object t)
		{
			object obj;
			if (!this.ConvertToTimeSpan(c, s, out obj))
			{
				t = null;
				return false;
			}
			t = obj is TimeSpan ? new OracleIntervalDS((TimeSpan)obj) : obj;
			return true;
		}
	}
}
