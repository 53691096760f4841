using Devart.SytaTor.DataGeneration.Generators.Defaults;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("BLOB")]
	[DgGeneratedType("LONG RAW")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleMaxBinaryGeneratorOptions))]
	public class OracleBlobGenerator : BinaryGenerator
	{
		public OracleBlobGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
