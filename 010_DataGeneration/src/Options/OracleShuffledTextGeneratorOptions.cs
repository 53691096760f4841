/*
 * Sets the maximum shuffled-text length for Oracle columns.
 */
using System;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
	[Serializable]
	public class OracleShuffledTextGeneratorOptions : ShuffledTextGeneratorOptions
	{
		public OracleShuffledTextGeneratorOptions()
			: base()
		{
		}

		public OracleShuffledTextGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
		}

		protected override int GetMaxStringAllowedLenght(DgColumn column)
		{
			if (column == null)
			{
				return 9999;
			}
			// https://docs.oracle.com/en/database/oracle/oracle-database/12.2/sqlrf/Data-Types.html
			if (column.DataType.Name.Equals("LONG", StringComparison.InvariantCultureIgnoreCase)
				|| column.DataType.Name.Equals("LONG RAW", StringComparison.InvariantCultureIgnoreCase))
			{
				// LONG and LONG RAW get the larger limit of 32760 regardless of declared length.
				return 32760;
			}
			// Other types use their declared length capped at 9999, with 0 treated as unknown: 100
			// stays 100, 20000 becomes 9999 and 0 becomes 9999.
			return column.DataType.Length != 0 ? (9999 < column.DataType.Length ? 9999 : column.DataType.Length) : 9999;
		}
	}
}
