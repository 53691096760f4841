/*
 * Binds DateTimeGenerator to Oracle TIMESTAMP WITH LOCAL TIME ZONE columns through attributes
 * alone, with a pattern for any table and column name at priority 1 and the same timestamp options
 * type as the plain TIMESTAMP generator.
 */
using System;
using System.Linq.Expressions;
using System.Runtime.InteropServices;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.DataGeneration.Generators.Oracle
{
	[Guid("F2941864-89D4-46B9-86CD-0EFFFB5F2E7C")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("TIMESTAMP WITH LOCAL TIME ZONE")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleTimestampGeneratorOptions))]
	[DgInfo(Name = "GeneratorNameTimestampLTZ", Description = "GeneratorDescriptionTimestampLTZ", ResourceSource = typeof(OracleDataGeneratorSR), IsBaseGenerator = true)]
	public class OracleTimestampLTZGenerator : DateTimeGenerator
	{
		/// <summary>
		/// Holds no state; generation is wholly inherited from DateTimeGenerator.
		/// </summary>
		public OracleTimestampLTZGenerator(IGeneratorOptions options)
			: base(options)
		{
		}
	}
}
