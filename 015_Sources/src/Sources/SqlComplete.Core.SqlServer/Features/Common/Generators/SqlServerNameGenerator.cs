/*
 * Builds the text inserted for a SQL Server declaration, choosing how far to qualify its name.
 * GenerateDeclarationInternal picks one of four paths by declaration type and settings. On the
 * schema-child path, NeedFullDbName decides whether the database part is needed; otherwise
 * GenerateName chooses between a schema-qualified and a bare name. NeedFullDbName and
 * NeedSchemeName both compare the text of the "SearchCriteria" entries in the settings with
 * database and server names. Linked-server ancestry, found by walking to the root, affects both
 * the full-name path and the count of database name parts.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.DeclarationRepository.SqlServer;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common.Generators
{
	internal class SqlServerNameGenerator : NameGenerator
	{
		#region fields

		/// <summary>
		/// Resolved once from the container; used to tell whether a variable is a table source.
		/// </summary>
		private readonly IServerTypesTree _serverTypesTree;

		#endregion

		#region .ctor

		public SqlServerNameGenerator(IIocContainer container)
			: base(container)
		{
			_serverTypesTree = container.Resolve<IServerTypesTree>();
		}

		#endregion

		#region methods

		/// <summary>
		/// Follows Parent links to the root and checks whether the root is a linked server; a
		/// parentless declaration is checked itself.
		/// </summary>
		private bool IsInsideLinkedServer(IDeclaration declaration)
		{
			IDeclaration parentOrCurrentDeclaration = declaration;
			while(parentOrCurrentDeclaration.Parent != null)
				parentOrCurrentDeclaration = parentOrCurrentDeclaration.Parent;
			return parentOrCurrentDeclaration.Type == DeclarationType.LinkedServer;
		}

		private List<CriteriaInfo> GetSearchCriteria(GenerationSettings settings)
		{
			return settings.GetValueOrDefault<List<CriteriaInfo>>("SearchCriteria");
		}

		/// <summary>
		/// Example: with default database "A" and a declaration in "B", no criteria gives true. The
		/// criteria ["B"] give false because the names match, and two or more criteria give false.
		/// </summary>
		private bool NeedFullDbName(IDeclaration declaration, GenerationSettings settings)
		{
			var database = declaration.GetDatabase();
			var serviceDatabase = base.GetDefaultDatabase(settings);
			var isFullNameNeed = database != null &&
								 nameConverter.Compare(database.Name, serviceDatabase, IdentifierLiteralProcessing) != 0 &&
								 !database.Name.Equals("2C393F74-2B95-41A9-9854-71C8848697CB");
			if(isFullNameNeed)
			{
				var criteriaList = GetSearchCriteria(settings);
				if(criteriaList != null && criteriaList != null)
				{
					// One criterion keeps the qualification only if it names a different database.
					// Two or more always drop it, and a null or empty list leaves the result
					// unchanged.
					if(criteriaList.Count == 1)
						isFullNameNeed = nameConverter.Compare(database.Name, criteriaList[0].Text, IdentifierLiteralProcessing) != 0;
					else if(criteriaList.Count >= 2)
						isFullNameNeed = false;
				}
			}

			return isFullNameNeed;
		}

		private bool NeedSchemeName(IDeclaration declaration, GenerationSettings settings)
		{
			var needSchemeName = false;
			// Applies only when the declaration sits directly under a schema.
			if(declaration.Parent != null && declaration.Parent.Type == DeclarationType.Schema)
			{
				var searchCriteria = GetSearchCriteria(settings);
				if(searchCriteria != null && searchCriteria.Count > 0)
				{
					var database = declaration.Parent?.Parent;
					// Example for db.dbo.t: the criteria ["db"] give true. The criteria
					// ["srv","db"] also need the server (the database's parent, else TryGetServer)
					// to be a server or linked server named "srv". With three or more criteria
					// only the last entry is checked. All comparisons ignore case.
					if(searchCriteria.Count >= 1)
						needSchemeName = database != null && database.Type == DeclarationType.Database && string.Equals(searchCriteria[searchCriteria.Count - 1].Text, database.Name, StringComparison.OrdinalIgnoreCase);

					if(searchCriteria.Count == 2)
					{
						var server = database?.Parent ?? database?.TryGetServer();
						needSchemeName = needSchemeName &&
										 server != null &&
										 (server.Type == DeclarationType.LinkedServer || server.Type == DeclarationType.Server) &&
										 string.Equals(searchCriteria[0].Text, server.Name, StringComparison.OrdinalIgnoreCase);
					}
				}
			}

			return needSchemeName;
		}

		private string GetSchema(GenerationSettings settings)
		{
			// Reads the current Schema owner from the "DefaultOwners" map in the settings.
			return settings.GetValue<IDefaultNameMap>("DefaultOwners").GetCurrentOwner(DeclarationType.Schema);
		}

		/// <summary>
		/// Needs declaration.Parent to be non-null; it is called only from the schema-child path.
		/// </summary>
		private string GenerateName(IDeclaration declaration, GenerationSettings settings)
		{
			var options = base.options as SqlServerCompleteOptionGroup;
			var defaultSchema = this.GetSchema(settings);
			var schema = declaration.Parent.Name;
			// An empty parent name falls back to the default schema.
			if(string.IsNullOrEmpty(schema))
				schema = defaultSchema;
			// Mapped routines are always prefixed with "sys", whatever their parent.
			if(declaration.Type == DeclarationType.MappedStoredRoutine || declaration.Type == DeclarationType.MappedTableValuedFunction)
				return base.Generate(settings, QuotationBehavior.None, new NamePart
				{
					Name = "sys",
					Type = DeclarationType.Schema
				}, new NamePart(declaration));

			// The schema is included when the option asks for it, or the schema differs from the
			// default (a case-sensitive !=), or NeedSchemeName holds, or the declaration is a
			// function or table-valued function. For example, default "dbo" with parent "Sales"
			// gives the two-part name.
			if(options.IncludeDefaultSchema || defaultSchema != schema || NeedSchemeName(declaration, settings)
			   || declaration.Type == DeclarationType.Function
			   || declaration.Type == DeclarationType.TableValuedFunction)
			{
				// Temporary tables, whose names start with "#", stay unqualified even here.
				if(declaration.Type == DeclarationType.Table && declaration.Name.StartsWith("#"))
					return base.Generate(settings, QuotationBehavior.None, new NamePart(declaration));

				return base.Generate(settings, QuotationBehavior.None, new NamePart(declaration.Parent), new NamePart(declaration));
			}

			return base.Generate(settings, QuotationBehavior.None, new NamePart(declaration));
		}

		#endregion

		#region overrides

		/// <summary>
		/// One part inside a linked server; otherwise 3 for partial, 4 for full and 1 for any other
		/// qualification type.
		/// </summary>
		protected override int GetDatabasePartsCount(IDeclaration declaration, QualificationType type)
		{
			var count = 1;
			if(!IsInsideLinkedServer(declaration))
			{
				if(type == QualificationType.Partial)
					count = 3;
				else if(type == QualificationType.Full)
					count = 4;
			}
			return count;
		}

		protected override bool IsValidColumnParent(IDeclaration parent)
		{
			// Also accepts parents whose names start with "#".
			return base.IsValidColumnParent(parent) || parent.Name.StartsWith("#", StringComparison.InvariantCultureIgnoreCase);
		}

		protected override string GenerateDeclarationInternal(IDeclaration declaration, GenerationSettings settings)
		{
			string name = string.Empty;

			// Table-source variables take the variable text-case option and are quoted as
			// identifiers only when "ValidateTableVariable" is set.
			if(declaration.Type == DeclarationType.Variable && _serverTypesTree.IsTableSource(declaration))
			{
				var textCase = (TextCase)formatter.Options.GetValue("TextCase_Variable");
				name = formatter.FormatWordCase(declaration.Name, textCase);
				if(settings.GetValueOrDefault<bool>("ValidateTableVariable"))
					name = nameConverter.Validate(name, ValidateOptions.QuoteableIdentifier, null);
			}
			else if(declaration.Type == DeclarationType.MacrosVariable ||
					declaration.Type == DeclarationType.SqlServerOleDbProvider ||
					declaration.Type == DeclarationType.Collation)
			{
				// These types are emitted verbatim, with no case formatting or quoting.
				name = declaration.Name;
			}
			else if(declaration.Type != DeclarationType.Column &&
					!this.IsVariableOrParameter(declaration.Type) &&
					this.NeedFullName(settings) &&
					this.IsInsideLinkedServer(declaration))
			{
				// Non-column, non-variable declarations under a linked server get their full name
				// parts when full names are needed.
				name = base.Generate(settings, QuotationBehavior.None, base.GetFullNameParts(declaration, settings).ToArray());
			}
			else 
			{
				// For schema children that need full or schema names, the full database name is
				// used when NeedFullDbName holds, otherwise GenerateName.
				if (declaration.Parent != null && declaration.Parent.Type == DeclarationType.Schema && (NeedFullName(settings) || NeedSchemeName(declaration, settings)))
				{
					if(NeedFullDbName(declaration, settings))
						name = base.Generate(settings, QuotationBehavior.None, base.GetFullNameParts(declaration, settings).ToArray());
					else
						name = this.GenerateName(declaration, settings);
				}

				// Any path that leaves name empty falls back to the base generator.
				if(string.IsNullOrEmpty(name))
					name = base.GenerateDeclarationInternal(declaration, settings);
			}
			return name;
		}

		#endregion
	}
}
