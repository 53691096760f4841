using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("RAW")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleBinaryGeneratorOptions))]
	public class OracleRawGenerator : BinaryGenerator
	{
		public OracleRawGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
