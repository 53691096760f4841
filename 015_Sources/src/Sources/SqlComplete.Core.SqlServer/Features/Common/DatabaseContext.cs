/*
 * Context for objects inside a database: tables, views, functions, procedures, user and CLR types,
 * XML schema collections, synonyms and schemas, with Database as the second type set.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.Shell.Common;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts
{
	internal class DatabaseContext : CodeContext
	{
		private static readonly BitSet DatabaseTypes = DeclarationType.Table |
													   DeclarationType.View |
													   DeclarationType.Function |
													   DeclarationType.TableValuedFunction |
													   DeclarationType.Procedure |
													   DeclarationType.UserDataType |
													   DeclarationType.UserTableType |
													   DeclarationType.ClrDataType |
													   DeclarationType.XmlSchemaCollection |
													   DeclarationType.Synonym |
													   DeclarationType.Schema;
		public DatabaseContext(CodeContexts id)
			: base(id, DatabaseTypes, DeclarationType.Database)
		{
		}
	}
}
