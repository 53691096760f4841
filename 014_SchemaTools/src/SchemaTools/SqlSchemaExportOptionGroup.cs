/*
 * Holds SQL Server schema-export settings as attributed, persisted fields and properties, and
 * turns them into a schema comparison options object. CreateComparisonOptions resolves an
 * ISchemaComparisonOptions from the provider container and registers a small group for the
 * create-database and key options. It then runs every optionsMapping entry against it, mostly
 * inverting "Script..." include flags into "Ignore..." flags. The generic controller stands
 * between an options UI and such a group: it reads values, decides enabling and display text,
 * forces six options off when the server reports Azure, and cascades dependent settings after a
 * value is set. The protected optionGroup string decides whether the create-database and key
 * options pass through or are forced to false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// Declares the "Common" and "Tables" category keys that the Category attributes on the members
	/// below refer to.
	/// </summary>
	[CategoryInfo("Common", typeof(MsSqlSR), nameof(MsSqlSR.SchemaComparison_CategoryCommon), -1, 0)]
	[CategoryInfo("Tables", typeof(MsSqlSR), nameof(MsSqlSR.CategoryTablesViews), -1, 1)]
	internal abstract class SqlSchemaExportOptionGroup : SchemaExportOptionGroup
	{
		/// <summary>
		/// Fetched once in the constructor for the SQL provider id; CreateComparisonOptions
		/// resolves the comparison service from it on each call.
		/// </summary>
		private readonly IIocContainer container;
		/// <summary>
		/// Key is an option name on this group, read through GetValue; the action writes the
		/// translated value into the target group. Dictionary.Add throws on a duplicate key, so
		/// each source option can be mapped only once.
		/// </summary>
		private readonly Dictionary<string, Action<object, IOptionGroup>> optionsMapping = new Dictionary<string, Action<object, IOptionGroup>>();

		#region Constructors

		public SqlSchemaExportOptionGroup()
		{
			container = ServiceManager.GetContainer(Constants.SqlProviderId);

			// Passed through unchanged under the same name.
			optionsMapping.Add("UseSubSchemaNamePrefix", (value, group) =>
			{
				group.SetValue("UseSubSchemaNamePrefix", value);
			});
			// Include flags become ignore flags: ScriptCollations false gives IgnoreCollations
			// true. The (bool) cast throws if GetValue returns null or a non-bool for the key.
			optionsMapping.Add("ScriptCollations",		(value, group) => group.SetValue("IgnoreCollations", !(bool)value));
			optionsMapping.Add("ScriptExtendedProperties",		(value, group) => group.SetValue("IgnoreDatabaseObjectExtendedProperties", !(bool)value));
			optionsMapping.Add("ScriptStatistics",				(value, group) => group.SetValue("IgnoreStatistics", !(bool)value));
			// One export flag drives two comparison options, so both trigger kinds are included or
			// ignored together.
			optionsMapping.Add("ScriptDMLTriggers",				(value, group) =>
			{
				group.SetValue("IgnoreTableDMLTriggers", !(bool)value);
				group.SetValue("IgnoreInsteadOfTriggers", !(bool)value);
			});
			optionsMapping.Add("ScriptAuthorization",			(value, group) => group.SetValue("IgnoreAuthorization", !(bool) value));
			optionsMapping.Add("ScriptPermissions",				(value, group) => group.SetValue("IgnorePermissions", !(bool) value));
			optionsMapping.Add("ScriptDefaultConstraints",		(value, group) => group.SetValue("IgnoreDefaultConstraints", !(bool) value));
			// GenerateComments true gives ExcludeComments false and IncludePrintComments true;
			// false gives the reverse.
			optionsMapping.Add("GenerateComments",				(value, group) =>
			{
				group.SetValue("ExcludeComments", !(bool) value);
				group.SetValue("IncludePrintComments", value);
			});
			optionsMapping.Add("ScriptUseDatabase",				(value, group) => group.SetValue("IncludeUseDatabase", value));
			// The lambda reads this.optionGroup when it runs, not at construction, so only the
			// "SqlServerGenerateScriptAs" group can pass a true value; any other group writes
			// false.
			optionsMapping.Add("ScriptCreateDatabase",			(value, group) => group.SetValue("ScriptCreateDatabase", this.optionGroup == "SqlServerGenerateScriptAs" && (bool)value));
			optionsMapping.Add("CheckObjectExistence",			(value, group) => group.SetValue("CheckObjectExistence", value));
			optionsMapping.Add("ScriptCheckConstraints",		(value, group) => group.SetValue("IgnoreCheckConstraints", !(bool)value));
			optionsMapping.Add("ScriptChangeTracking",			(value, group) => group.SetValue("IgnoreChangeTracking", !(bool)value));
			optionsMapping.Add("ScriptDataCompression",			(value, group) => group.SetValue("IgnoreDataCompression", !(bool)value));
			optionsMapping.Add("ScriptForeignKeys",				(value, group) => group.SetValue("IgnoreForeignKeys", !(bool)value));
			optionsMapping.Add("ScriptFullTextSearch",			(value, group) => group.SetValue("IgnoreFullTextSearch", !(bool)value));
			optionsMapping.Add("ScriptIndexes",					(value, group) => group.SetValue("IgnoreIndexes", !(bool)value));
			optionsMapping.Add("ScriptPrimaryKeys",				(value, group) => group.SetValue("IgnorePrimaryKeys", !(bool)value));
			optionsMapping.Add("ScriptUniqueKeys",				(value, group) => group.SetValue("IgnoreUniqueKeys", !(bool) value));
			optionsMapping.Add("UseCreateOrAlter",				(value, group) => group.SetValue("UseCreateOrAlter", (bool) value));
			optionsMapping.Add("QuoteObjectNames",				(value, group) => group.SetValue("QuoteObjectNames", (bool) value));
		}

		#endregion

		public IServerInformation ServerInformation { get; set; }

		/// <summary>
		/// Builds a fresh options object on each call; the caller gets it with the extra group
		/// registered and every mapped value applied.
		/// </summary>
		public override ISchemaComparisonOptions CreateComparisonOptions()
		{
			IComparisonService comparisonService = container.Resolve<IComparisonService>();
			ISchemaComparisonOptions comparisonOptions = comparisonService.Container.Resolve<ISchemaComparisonOptions>();
			// Set outside the mapping, so no export option can turn it on.
			comparisonOptions.SetValue("IncludeSetNoExec", false);

			// For the script-as group the three values come from this instance's properties; for
			// any other group they are registered as false, whatever the properties hold.
			var optionGroup = new SimpleOptionGroup();
			if (this.optionGroup == "SqlServerGenerateScriptAs")
			{
				optionGroup.AddOption("ScriptCreateDatabase", ScriptCreateDatabase);
				optionGroup.AddOption("DropKeys", DropKeys);
				optionGroup.AddOption("DisableForeignKeys", DisableForeignKeys);
			}
			else
			{
				optionGroup.AddOption("ScriptCreateDatabase", false);
				optionGroup.AddOption("DropKeys", false);
				optionGroup.AddOption("DisableForeignKeys", false);
			}
			// The group is registered before the mapping loop, and the loop's ScriptCreateDatabase
			// entry then writes that name again with the same gating.
			comparisonOptions.RegisterOptionGroup(optionGroup);
			// Every mapping entry writes names no other entry writes, so the dictionary's
			// enumeration order does not affect the result.
			foreach (KeyValuePair<string, Action<object, IOptionGroup>> item in optionsMapping)
				item.Value(GetValue(item.Key), comparisonOptions);
			return comparisonOptions;
		}

		/// <summary>
		/// UseSchemaNamePrefix always reads false here, whatever the property holds; every other
		/// name falls through to the base lookup.
		/// </summary>
		public override object GetValue(string optionName)
		{
			if (optionName == "UseSchemaNamePrefix")
				return false;
			return base.GetValue(optionName);
		}

		/// <summary>
		/// Reports UseSchemaNamePrefix as supported regardless of the base answer, matching the
		/// fixed false that GetValue returns for it.
		/// </summary>
		public override bool IsOptionSupported(string optionName)
		{
			if (optionName == "UseSchemaNamePrefix")
				return true;
			return base.IsOptionSupported(optionName);
		}

		#region Properties

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptUseDatabase))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptUseDatabaseDescription))]
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptUseDatabase;

		/// <summary>
		/// Backing field for ScriptCreateDatabase; the setter below keeps ScriptUseDatabase
		/// consistent with it.
		/// </summary>
		private bool scriptCreateDatabase;
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCreateDatabase))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCreateDatabaseDescription))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptCreateDatabase
		{
			get { return scriptCreateDatabase; }
			// Turning creation on forces ScriptUseDatabase true; turning it off leaves
			// ScriptUseDatabase as it was. The controller disables ScriptUseDatabase while this is
			// on.
			set {
				scriptCreateDatabase = value;
				if (scriptCreateDatabase)
					ScriptUseDatabase = true;
			}
		}

		/// <summary>
		/// Hidden from browsing, and GetValue answers false for this name, so setting the property
		/// does not change what GetValue reports.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		public bool UseSchemaNamePrefix { get; set; }

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptAuthorizationDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptAuthorization))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptAuthorization;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptExtendedPropertiesDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptExtendedProperties))]
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptExtendedProperties;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptStatisticsDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptStatistics))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptStatistics;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptLoginsDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptLogins))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptLogins;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptPermissionsDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptPermissions))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptPermissions;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDefaultConstraintsDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDefaultConstraints))]
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptDefaultConstraints;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.QuoteIdentifiers_Description))]
		[StringResource(typeof(MsSqlCompleteSR), nameof(MsSqlCompleteSR.SqlCompleteAdvancedPage_QuoteIdentifiers))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool QuoteObjectNames { get; set; }

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_UseSubSchemaNamePrefixDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_UseSubSchemaNamePrefix))]
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool UseSubSchemaNamePrefix;

		/// <summary>
		/// The initializer, not the DefaultValue attribute, is what makes a new instance start with
		/// true.
		/// </summary>
		[FullDescription(typeof(SR), nameof(SR.DdlOptionDescription_GenerateComments))]
		[StringResource(typeof(SR), nameof(SR.DdlOption_GenerateComments))]
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool GenerateComments { get; set; } = true;

		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCollationsDescription))]
		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCollations))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptCollations;

		/// <summary>
		/// Starts true to agree with the DefaultValue attribute on the property.
		/// </summary>
		private bool selectWithNoFromClauseComment = true;
		[DefaultValue(true)]
		[Persistent]
		public bool SelectWithNoFromClauseComment
		{
			get { return selectWithNoFromClauseComment; }
			set { selectWithNoFromClauseComment = value; }
		}

		[Name(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_CheckObjectExistence))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaSynchronizationOption_CheckObjectExistence))]
		[Category("Common")]
		[DefaultValue(false)]
		[Persistent]
		public bool CheckObjectExistence;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_IncludeSystemConstraintNames))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_IncludeSystemConstraintNamesDescription))]
		[Category("Common")]
		[DefaultValue(false)]
		public bool IncludeSystemConstraintNames;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCheckConstraints))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptCheckConstraintsDescription))]
		[Category("Tables")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptCheckConstraints;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptChangeTracking))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptChangeTrackingDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptChangeTracking;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDataCompression))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDataCompressionDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptDataCompression;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDMLTriggers))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptDMLTriggersDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptDMLTriggers;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptForeignKeys))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptForeignKeysDescription))]
		[Category("Tables")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptForeignKeys;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptFullTextSearch))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptFullTextSearchDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool ScriptFullTextSearch;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptIndexes))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptIndexesDescription))]
		[Category("Tables")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptIndexes;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptPrimaryKeys))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptPrimaryKeysDescription))]
		[Category("Tables")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptPrimaryKeys;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptUniqueKeys))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_ScriptUniqueKeysDescription))]
		[Category("Tables")]
		[DefaultValue(true)]
		[Persistent]
		public bool ScriptUniqueKeys;

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaComparison_DecryptEncryptedObjects))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaComparison_DecryptEncryptedObjectsDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool DecryptEncryptedObjects;

		/// <summary>
		/// The controller disables this while DropKeys is on, and setting DropKeys true also sets
		/// this true.
		/// </summary>
		[FullDescription(typeof(CompareSR), nameof(CompareSR.DataSynchronizationOptionDesc_DisableForeignKeys))]
		[Name(typeof(CompareSR), nameof(CompareSR.DataSynchronizationOptions_DisableForeignKeys))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool DisableForeignKeys { get; set; }

		/// <summary>
		/// Reaches the comparison options only for the script-as group; other groups register
		/// false.
		/// </summary>
		[FullDescription(typeof(CompareSR), nameof(CompareSR.DataSynchronizationOptionDesc_DropKeys))]
		[Name(typeof(CompareSR), nameof(CompareSR.DataSynchronizationOptions_DropKeys))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool DropKeys { get; set; }

		[StringResource(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_EnforceColumnList))]
		[FullDescription(typeof(MsSqlSR), nameof(MsSqlSR.SchemaExport_EnforceColumnListDescription))]
		[Category("Tables")]
		[DefaultValue(false)]
		[Persistent]
		public bool EnforceColumnList;

		/// <summary>
		/// The initializer gives a new instance the true that the DefaultValue attribute declares.
		/// </summary>
		[Category("Common")]
		[DefaultValue(true)]
		[Persistent]
		public bool GenerateScriptHeader { get; set; } = true;

		[DefaultValue(false)]
		[Persistent]
		public bool WriteLog;

		[DefaultValue("ScriptGeneration.log")]
		[Persistent]
		public string LogFileName = "ScriptGeneration.log";

		[DefaultValue(true)]
		[Category("Common")]
		[Persistent]
		[Browsable(false)]
		public bool UseCreateOrAlter { get; set; }

		[DefaultValue(ErrorHandlingMode.Stop)]
		[Persistent]
		public ErrorHandlingMode ErrorHandlingMode = ErrorHandlingMode.Stop;

		#endregion

		public abstract object Clone();

		/// <summary>
		/// Compared with "SqlServerGenerateScriptAs" in CreateComparisonOptions and in the
		/// ScriptCreateDatabase mapping; left empty, both force the create-database and key options
		/// to false.
		/// </summary>
		protected string optionGroup = string.Empty;
	}

	/// <summary>
	/// T limits the Azure checks to groups of that type; for any other group the checks fall back
	/// to false and nothing is forced off.
	/// </summary>
	internal class SqlSchemaExportOptionGroupController<T> : IOptionGroupController where T : SqlSchemaExportOptionGroup
	{
		/// <summary>
		/// Virtual, so a derived controller can hide options; here every option is visible.
		/// </summary>
		public virtual bool IsVisible(object context, IOptionGroup group, string name)
		{
			return true;
		}

		public virtual string GetDescription(object context, IOptionGroup group, string name)
		{
			return null;
		}

		/// <summary>
		/// Only InsertCommit has an editor. The dialog starts from the current InsertCommitAfter
		/// value and rejects zero. OK sets InsertCommit true and stores the result, returning true.
		/// Cancel or any other name changes nothing and returns false.
		/// </summary>
		public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			if (name == "InsertCommit")
			{
				using (CustomValueEditor editor = new CustomValueEditor(GetValue(context, group, "InsertCommitAfter"),
					DbStringsRes.DataOption_InsertCommitAfter))
				{
					editor.AllowZeroValue = false;
					if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
					{
						group.SetValue("InsertCommit", true);
						group.SetValue("InsertCommitAfter", editor.Result);
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Defers to the group's own default for the name.
		/// </summary>
		public object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		/// <summary>
		/// Only InsertCommit gets custom text, formatted with the current InsertCommitAfter value;
		/// null is returned for every other name.
		/// </summary>
		public string GetDisplayText(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommit")
				return string.Format(DbStringsRes.DataOption_InsertCommit, GetValue(context, group, "InsertCommitAfter"));
			return null;
		}

		public string GetName(object context, IOptionGroup group, string name)
		{
			return null;
		}

		/// <summary>
		/// When the group is a T whose ServerInformation is set and reports IsSqlAzure true, the
		/// six listed options read false whatever is stored. A null ServerInformation or a non-T
		/// group gives the fallback false, so the stored value is returned. The (bool) cast throws
		/// if the property is not a bool.
		/// </summary>
		public object GetValue(object context, IOptionGroup group, string name)
		{
			if (MiscUtils.ReturnIfImplements<T, bool>(group, sqlGroup => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false))
			{
				switch (name)
				{
					case "ScriptUseDatabase":
					case "ScriptExtendedProperties":
					case "ScriptLogins":
					case "ScriptChangeTracking":
					case "ScriptDataCompression":
					case "ScriptFullTextSearch":
						return false;
				}
			}

			return group.GetValue(name);
		}

		/// <summary>
		/// Agrees with Edit: InsertCommit is the only name with an editor.
		/// </summary>
		public bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommit")
				return true;
			return false;
		}

		/// <summary>
		/// Defaults to enabled; the listed names are disabled when their value is forced elsewhere.
		/// </summary>
		public bool IsEnabled(object context, IOptionGroup group, string name)
		{
			switch (name)
			{
				// Disabled while creation is on, because the ScriptCreateDatabase setter forces it
				// true, and disabled on Azure, where GetValue forces it false.
				case "ScriptUseDatabase":
					return !(bool)GetValue(context, group, "ScriptCreateDatabase") && !MiscUtils.ReturnIfImplements<T, bool>(group,
						sqlGroup => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false);
				// These six read through GetValue here without the Azure override, since
				// ScriptCreateDatabase is not in that list; each is simply disabled on Azure.
				case "ScriptCreateDatabase":
				case "ScriptExtendedProperties":
				case "ScriptLogins":
				case "ScriptChangeTracking":
				case "ScriptDataCompression":
				case "ScriptFullTextSearch":
					return !MiscUtils.ReturnIfImplements<T, bool>(group,
						sqlGroup => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false);
				// Disabled while DropKeys is on, because SetValue turns DisableForeignKeys on
				// whenever DropKeys is set true.
				case "DisableForeignKeys":
					return !(bool) GetValue(context, group, "DropKeys");
			}
			return true;
		}

		/// <summary>
		/// Accepts every change without checks.
		/// </summary>
		public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}

		/// <summary>
		/// Stores the value first, then applies cascades. Names added to optionsToRefresh tell the
		/// caller which other options to redraw, and the list may be null.
		/// </summary>
		public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			group.SetValue(name, value);

			// Because of short-circuit evaluation, the cast runs only for this name. Turning
			// foreign keys on turns primary keys on, and turning them off leaves primary keys
			// alone.
			if (name == "ScriptForeignKeys" && (bool)value)
			{
				group.SetValue("ScriptPrimaryKeys", true);
				optionsToRefresh?.Add("ScriptPrimaryKeys");
			}

			// Turning DropKeys on turns DisableForeignKeys on, matching IsEnabled, which then
			// locks it.
			if (name == "DropKeys" && (bool) value)
			{
				group.SetValue("DisableForeignKeys", true);
				optionsToRefresh?.Add("DisableForeignKeys");
			}

			// ScriptUseDatabase is refreshed for either value, because its enabled state depends
			// on ScriptCreateDatabase.
			if (optionsToRefresh != null && name == "ScriptCreateDatabase")
				optionsToRefresh.Add("ScriptUseDatabase");

			return true;
		}
	}
}
