using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("BINARY_FLOAT")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleBinaryFloatGeneratorOptions))]
	public class OracleBinaryFloatGenerator : RealGenerator
	{
		public OracleBinaryFloatGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
