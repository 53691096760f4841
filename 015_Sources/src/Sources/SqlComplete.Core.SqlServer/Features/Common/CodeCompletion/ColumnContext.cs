/*
 * Column completion context offering parameters, variables and system variables plus any extra
 * types from the caller. Routines are reached through database, schema or server parents, and
 * parameter info and parameters-as-members are switched on.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.CodeCompletion
{
	internal class ColumnContext : CodeContext
	{
		#region fields

		private static BitSet ColumnAllowedTypes = DeclarationType.Parameter | DeclarationType.Variable | DeclarationType.SystemVariable;

		private static BitSet RoutineTypes = DeclarationType.Function |
											 DeclarationType.Procedure |
											 DeclarationType.Synonym |
											 DeclarationType.MappedStoredRoutine;

		/// <summary>
		/// Includes RoutineTypes as well as the container types, so the parent set is a superset of
		/// the routine set.
		/// </summary>
		private static BitSet RoutineParentTypes = RoutineTypes |
												   DeclarationType.Database |
												   DeclarationType.Schema |
												   DeclarationType.LinkedServer |
												   DeclarationType.Server;

		#endregion

		#region .ctor

		/// <summary>
		/// With None, the allowed set is just ColumnAllowedTypes.
		/// </summary>
		public ColumnContext(CodeContexts id)
			: this(id, DeclarationType.None)
		{
		}

		/// <summary>
		/// Both properties are set whichever constructor is used.
		/// </summary>
		public ColumnContext(CodeContexts id, BitSet types)
			: base(id, ColumnAllowedTypes | types, RoutineParentTypes, RoutineTypes)
		{
			SetProperty("ParameterInfoAllowed", true);
			SetProperty("SupportsParametersAsMembers", true);
		}

		#endregion
	}
}
