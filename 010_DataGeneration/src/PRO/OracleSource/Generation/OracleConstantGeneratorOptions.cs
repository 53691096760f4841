/*
 * Gives Oracle columns a default value for a user-defined constant, choosing a typed sample value
 * from the column's Oracle type name and using the base options' default for any unlisted type.
 */
namespace Devart.SytaTor.DataGeneration.Oracle.Options
{
	using System;

	using Devart.SytaTor.DataGeneration.Options;
	using Devart.Shell;

	[Serializable]
	public class OracleConstantGeneratorOptions : ConstantGeneratorOptions
	{
		public OracleConstantGeneratorOptions()
		{
		}

		public OracleConstantGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
		}

		protected override object GetDefaultUserDefinedConstant()
		{
			// With no known column type, the default is an empty string instead of the base
			// default.
			if (this.ColumnType == null)
			{
				return string.Empty;
			}

			// Matching is exact and case-sensitive, so a name such as "number" falls through to
			// the base default.
			switch (this.ColumnType.Name)
			{
				case "NUMBER":
				case "FLOAT":
					{
						return 0.0M;
					}
				case "BINARY_FLOAT":
					{
						return 0d;
					}
				case "BINARY_DOUBLE":
					{
						return 0d;
					}
				case "CLOB":
				case "NCLOB":
				case "LONG":
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "VARCHAR2":
				case "NVARCHAR2":
					{
						return "a";
					}
				case "DATE":
				case "TIMESTAMP":
				case "TIMESTAMP WITH LOCAL TIME ZONE":
					{
						return new DateTime(2015, 12, 31, 23, 59, 59);
					}
				case "TIMESTAMP WITH TIME ZONE":
					{
						// Only this type gets a DateTimeOffset, with a +01:30 offset.
						return new DateTimeOffset(2015, 12, 31, 23, 59, 59, new TimeSpan(1, 30, 0));
					}
				case "INTERVAL DAY TO SECOND":
					{
						// Interval and binary defaults are returned as text, not as TimeSpan or
						// byte values.
						return "0.00:00:01";
					}
				case "INTERVAL YEAR TO MONTH":
					{
						return "+1-1";
					}
				case "RAW":
				case "LONG RAW":
				case "BLOB":
					{
						return "0x01";
					}
				case "XMLTYPE":
					{
						return "<string>value</string>";
					}
			}

			return base.GetDefaultUserDefinedConstant();
		}
	}
}
