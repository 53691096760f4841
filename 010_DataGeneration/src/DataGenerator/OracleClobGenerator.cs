using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("CLOB")]
	[DgGeneratedType("NCLOB")]
	[DgGeneratedType("LONG")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleClobGeneratorOptions))]
	public class OracleClobGenerator : StringGenerator
	{
		public OracleClobGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
