using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("NUMBER")]
	[DgGeneratedType("DECIMAL")]
	[DgGeneratedType("NUMERIC")]
	[DgGeneratedType("INTEGER")]
	[DgGeneratedType("INT")]
	[DgGeneratedType("SMALLINT")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleDecimalGeneratorOptions))]
	[DgOptionView(typeof(Devart.SytaTor.DataGeneration.Oracle.Views.OracleNumericGeneratorView), ViewModelType = typeof(Devart.SytaTor.DataGeneration.Views.NumericGeneratorOptionsViewModel))]
	public class OracleNumberGenerator : DecimalGenerator
	{
		public OracleNumberGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
