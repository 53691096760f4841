/*
 * Caps lorem-ipsum text length by the MySQL column type. TINYTEXT and TINYBLOB allow 255, TEXT
 * allows 65535, and MEDIUMTEXT and LONGTEXT both allow 16777215. A null column or any other type
 * falls back to the base limit.
 */
using System;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlLoremIpsumGeneratorOptions : LoremIpsumGeneratorOptions
	{
		public MySqlLoremIpsumGeneratorOptions()
		{
		}

		public MySqlLoremIpsumGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
		}

		protected override int GetMaxStringAllowedLenght(DgColumn column)
		{
			// Casting to object forces a reference null check and bypasses any == overload on
			// DgColumn.
			if ((object)column == null)
				return base.GetMaxStringAllowedLenght(column);

			// Type names are compared case-insensitively, so "tinytext" matches as well.
			if (column.DataType.Name.Equals("TINYTEXT", StringComparison.InvariantCultureIgnoreCase)
				|| column.DataType.Name.Equals("TINYBLOB", StringComparison.InvariantCultureIgnoreCase))
			{
				return 255;
			}
			if (column.DataType.Name.Equals("TEXT", StringComparison.InvariantCultureIgnoreCase))
			{
				return ushort.MaxValue;
			}
			if (column.DataType.Name.Equals("MEDIUMTEXT", StringComparison.InvariantCultureIgnoreCase)
				|| column.DataType.Name.Equals("LONGTEXT", StringComparison.InvariantCultureIgnoreCase))
			{
				// LONGTEXT shares the MEDIUMTEXT cap here instead of getting a larger limit.
				return 16777215; // 16M 
			}

			return base.GetMaxStringAllowedLenght(column);
		}
	}
}
