/*
 * Binds DateTimeGenerator to Oracle TIMESTAMP columns through attributes alone: a fixed GUID, a
 * pattern accepting any table and column name at priority 1, the TIMESTAMP type name and the
 * Oracle timestamp options type.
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
	[Guid("ACE180D5-8B65-4E60-9FCD-E409E67B1CB6")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("TIMESTAMP")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleTimestampGeneratorOptions))]
	[DgInfo(Name = "GeneratorNameTimestamp", Description = "GeneratorDescriptionTimestamp", ResourceSource = typeof(OracleDataGeneratorSR), IsBaseGenerator = true)]
	public class OracleTimestampGenerator : DateTimeGenerator
	{
		#region Constructors

		/// <summary>
		/// Only forwards the options; every value comes from DateTimeGenerator's own logic.
		/// </summary>
		public OracleTimestampGenerator(IGeneratorOptions options)
			: base(options)
		{
		}

		#endregion Constructors
	}
}
