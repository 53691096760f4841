using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("VARCHAR2")]
	[DgGeneratedType("NVARCHAR2")]
	[DgGeneratedType("VARCHAR")]
	[DgGeneratedType("CHAR")]
	[DgGeneratedType("NCHAR")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleStringGeneratorOptions))]
	public class OracleStringGenerator : StringGenerator
	{
		public OracleStringGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
