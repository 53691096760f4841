using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("BINARY_DOUBLE")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleBinaryDoubleGeneratorOptions))]
	public class OracleBinaryDoubleGenerator : FloatGenerator
	{
		public OracleBinaryDoubleGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
