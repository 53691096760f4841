/*
 * Binds DateTimeGenerator to Oracle DATE columns through attributes alone: a fixed GUID, a pattern
 * accepting any table and column name at priority 1, the DATE type name and the Oracle date
 * options type.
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
	[Guid("CC43ECB6-7F84-4E8C-93E8-58F629B9B0CB")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("DATE")]
	[DgOptionsType(typeof(Devart.SytaTor.DataGeneration.Oracle.Options.OracleDateGeneratorOptions))]
	[DgInfo(Name = "GeneratorNameDateTime", Description = "GeneratorDescriptionDateTime", ResourceSource = typeof(OracleDataGeneratorSR), IsBaseGenerator = true)]
	public class OracleDateGenerator : DateTimeGenerator
	{
		#region Constructors

		/// <summary>
		/// Adds no state of its own; generation is wholly inherited from DateTimeGenerator.
		/// </summary>
		public OracleDateGenerator(IGeneratorOptions options)
			: base(options)
		{
		}

		#endregion Constructors
	}
}
