using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("FLOAT")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleFloatGeneratorOptions))]
	public class OracleFloatGenerator : DecimalGenerator
	{
		public OracleFloatGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
