/*
 * Holds the persisted settings of the Oracle schema export wizard. Each member carries its
 * category, resource keys and default value as attributes. CreateComparisonOptions turns part of
 * these settings into schema comparison options: some go into an extra option group and some are
 * set by name, several of them inverted. Clone builds a new instance and fills it through the
 * inherited CopyTo.
 */
using System.ComponentModel;

using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.SchemaTools;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;

namespace Devart.SytaTor.Oracle
{
	/// <summary>
	/// The names declared by these CategoryInfo attributes are the ones the Category attributes on
	/// the members below refer to.
	/// </summary>
	[OptionGroup(Name = "OracleSchemaExportWizard", Feature = "SchemaTools")]
	[OptionGroupController(typeof(OracleSchemaExportOptionGroupController))]
	[CategoryInfo("Tables/Views", typeof(DbStringsRes), "DdlOptionsCategory_Tables", "DdlOptionsCategoryDescription_Tables", 1009, 1, OverrideBaseDefinition = true)]
	[CategoryInfo("DataBackup", typeof(DbStringsRes), "DdlOptionsCategory_Data", "DdlOptionsCategoryDescription_Data", 1602, 4, OverrideBaseDefinition = true)]
	[CategoryInfo("General", typeof(DbStringsRes), "DdlOptionsCategory_General", "DdlOptionsCategoryDescription_General", 0x12, 0, OverrideBaseDefinition = true)]
	[CategoryInfo("Partitioning", typeof(DbStringsRes), "DdlOptionsCategory_Partitions", "DdlOptionsCategoryDescription_Partitions", 1007, 2, OverrideBaseDefinition = true)]
	internal sealed class OracleSchemaExportOptionGroup : SchemaExportOptionGroup
	{
		/// <summary>
		/// Fields and properties without an initializer are not given their DefaultValue by this
		/// class's own constructor; members that repeat their default in an initializer are.
		/// </summary>
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeCascadeConstraints")]
		[StringResource(typeof(SR), "DdlOption_IncludeCascadeConstraints")]
		[Category("General")]
		[DefaultValue(false)]
		[Persistent]
		public bool IncludeCascadeConstraints;

		[Category("General")]
		[DefaultValue(true)]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeConnectCommand")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeConnectCommand")]
		[Persistent]
		public bool IncludeConnectCommand;

		[StringResource(typeof(OracleSR), "DdlOption_WritePasswordForConnectCommand")]
		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_WritePasswordForConnectCommand")]
		[DefaultValue(false)]
		[Category("General")]
		public bool WritePasswordForConnectCommand;

		[FullDescription(typeof(SR), "DdlOptionDescription_IncludePurge")]
		[Category("General")]
		[StringResource(typeof(SR), "DdlOption_IncludePurge")]
		[DefaultValue(false)]
		[Persistent]
		public bool IncludePurge;

		[FullDescription(typeof(SR), "DdlOptionDescription_UseSchemaNamePrefix")]
		[StringResource(typeof(SR), "DdlOption_UseSchemaNamePrefix")]
		[DefaultValue(false)]
		[Category("General")]
		[Persistent]
		public bool UseSchemaNamePrefix;

		/// <summary>
		/// The member is named IgnoreColumnDefaultValues, while its resource keys say
		/// ExcludeColumnDefaultValues. CreateComparisonOptions passes it under the member name.
		/// </summary>
		[FullDescription(typeof(SR), "DdlOptionDescription_ExcludeColumnDefaultValues")]
		[DefaultValue(false)]
		[Persistent]
		[Category("Tables/Views")]
		[StringResource(typeof(SR), "DdlOption_ExcludeColumnDefaultValues")]
		public bool IgnoreColumnDefaultValues;

		[Category("Partitioning")]
		[DefaultValue(false)]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludePartitionListForLocalIndex")]
		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_ExcludePartitionListForLocalIndex")]
		public bool ExcludePartitionListForLocalIndex;

		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePartitionTablespace")]
		[Persistent]
		[DefaultValue(false)]
		[StringResource(typeof(OracleSR), "DdlOption_IncludePartitionTablespace")]
		[Category("Partitioning")]
		public bool IncludePartitionTablespace;

		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeIndexPartitionTablespace")]
		[DefaultValue(false)]
		[Category("Partitioning")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeIndexPartitionTablespace")]
		[Persistent]
		public bool IncludeIndexPartitionTablespace;

		[DefaultValue(false)]
		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_DisableConstraints")]
		[StringResource(typeof(SR), "DdlOption_DisableConstraints")]
		[Category("DataBackup")]
		public bool DisableConstraints;

		/// <summary>
		/// [DefaultValue] alone does not assign a value, so this initializer is what makes a new
		/// instance start with true. The same holds for the other initialized members below.
		/// </summary>
		[StringResource(typeof(OracleSR), "DdlOption_ExcludeDollarContained")]
		[Persistent]
		[Category("General")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludeDollarContained")]
		[DefaultValue(true)]
		public bool ExcludeDollarContained = true;

		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeBodies")]
		[DefaultValue(true)]
		[Persistent]
		[Category("General")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeBodies")]
		public bool IncludeBodies = true;

		/// <summary>
		/// Only this initializer and the attributes refer to IncludeUseDatabase. It is not passed
		/// to the comparison options.
		/// </summary>
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeUseDatabase")]
		[Persistent]
		[Category("General")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeUseDatabase")]
		[DefaultValue(true)]
		public bool IncludeUseDatabase = true;

		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePhysicalAttributesClause")]
		[Category("General")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludePhysicalAttributesClause")]
		[DefaultValue(true)]
		public bool IncludePhysicalAttributesClause = true;

		[StringResource(typeof(OracleSR), "DdlOption_IncludeTablespaces")]
		[Category("General")]
		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeTablespaces")]
		[DefaultValue(true)]
		public bool IncludeTablespaces = true;

		[DefaultValue(true)]
		[StringResource(typeof(OracleSR), "DdlOption_ExcludeStartNextForMView")]
		[Category("Tables/Views")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludeStartNextForMView")]
		[Persistent]
		public bool ExcludeStartNextForMView = true;

		/// <summary>
		/// This member has no Category attribute, and neither do the others after it up to
		/// LogFileName. Its initializer of 100 matches its DefaultValue.
		/// </summary>
		[Persistent]
		[StringResource(typeof(DbStringsRes), "DataOption_InsertCommitAfter")]
		[DefaultValue(100)]
		public int InsertCommitAfter { get; set; } = 100;

		[Persistent]
		[DefaultValue("Backup.log")]
		public string LogFileName { get; set; } = "Backup.log";
		/// <summary>
		/// Field and property initializers run before this empty body.
		/// </summary>
		public OracleSchemaExportOptionGroup()
		{
		}

		/// <summary>
		/// Returns the localized wizard caption instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return OracleSR.UserSettings_OracleSchemaExportWizardCaption;
		}

		/// <summary>
		/// This auto-property has no initializer, so the constructor of this class does not set it
		/// to the true its DefaultValue names. The same is true of the other properties below.
		/// </summary>
		[FullDescription(typeof(SR), "DdlOptionDescription_FormatDDLText")]
		[StringResource(typeof(SR), "DdlOption_FormatDDLText")]
		[DefaultValue(true)]
		[Persistent]
		[Category("General")]
		public bool FormatDdlText { get; set; }

		[StringResource(typeof(SR), "DdlOption_GenerateComments")]
		[DefaultValue(true)]
		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_GenerateComments")]
		[Category("General")]
		public bool GenerateComments { get; set; }

		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeDrop")]
		[DefaultValue(true)]
		[StringResource(typeof(SR), "DdlOption_IncludeDrop")]
		[Persistent]
		[Category("General")]
		public bool IncludeDrop { get; set; }

		[StringResource(typeof(SR), "DdlOption_IncludePermissions")]
		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludePermissions")]
		[DefaultValue(false)]
		[Category("General")]
		public bool IncludePermissions { get; set; }

		[DefaultValue(false)]
		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_UseCreateOrReplace")]
		[Category("General")]
		[StringResource(typeof(SR), "DdlOption_UseCreateOrReplace")]
		public bool UseCreateOrReplace { get; set; }

		[Category("Tables/Views")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeConstraints")]
		[StringResource(typeof(SR), "DdlOption_IncludeConstraints")]
		[Persistent]
		[DefaultValue(true)]
		public bool IncludeConstraints { get; set; }

		[Category("Tables/Views")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeIndexes")]
		[DefaultValue(true)]
		[StringResource(typeof(SR), "DdlOption_IncludeIndexes")]
		[Persistent]
		public bool IncludeIndexes { get; set; }

		[Persistent]
		[Category("Tables/Views")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeComments")]
		[StringResource(typeof(SR), "DdlOption_IncludeComments")]
		[DefaultValue(true)]
		public bool IncludeComments { get; set; }

		[StringResource(typeof(SR), "DdlOption_IncludePartitionClause")]
		[Category("Partitioning")]
		[Persistent]
		[DefaultValue(true)]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludePartitionClause")]
		public bool IncludePartitionClause { get; set; }

		[FullDescription(typeof(SR), "DdlOptionDescription_ListIndividualHashPartitions")]
		[Persistent]
		[StringResource(typeof(SR), "DdlOption_ListIndividualHashPartitions")]
		[Category("Partitioning")]
		[DefaultValue(true)]
		public bool ListIndividualHashPartitions { get; set; }

		/// <summary>
		/// IncludeColumnNames, InsertCommit, InsertCommitAfter, WriteLog, LogFileName,
		/// ErrorHandlingMode, GenerateScriptHeader and GeneateScriptType are not read by
		/// CreateComparisonOptions.
		/// </summary>
		[DefaultValue(false)]
		[StringResource(typeof(SR), "DdlOption_IncludeColumnNames")]
		[Persistent]
		[Category("DataBackup")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeColumnNames")]
		public bool IncludeColumnNames { get; set; }

		[Category("DataBackup")]
		[StringResource(typeof(DbStringsRes), "DataOption_InsertCommitN")]
		[FullDescription(typeof(DbStringsRes), "DataOptionDescription_InsertCommit")]
		[DefaultValue(false)]
		[Persistent]
		public bool InsertCommit { get; set; }

		/// <summary>
		/// This member has no DefaultValue attribute, unlike every other persisted member here.
		/// </summary>
		[Persistent]
		public ErrorHandlingMode ErrorHandlingMode { get; set; }

		[DefaultValue(false)]
		[Persistent]
		public bool WriteLog { get; set; }

		[DefaultValue(true)]
		[Persistent]
		public bool GenerateScriptHeader { get; set; }

		/// <summary>
		/// The name is used as it stands. Renaming it may break anything that refers to the option
		/// by this name.
		/// </summary>
		[DefaultValue(GeneateScriptType.OnlySchema)]
		[Persistent]
		public GeneateScriptType GeneateScriptType { get; set; }

		/// <summary>
		/// Resolves the comparison service from the container registered for
		/// Constants.OracleProviderId, then resolves a fresh options object from that service's own
		/// container. It builds the result from this group's current values, so later changes to
		/// this group do not reach an options object already returned.
		/// </summary>
		public override ISchemaComparisonOptions CreateComparisonOptions()
		{
			IComparisonService comparisonService = ServiceManager.GetContainer(Constants.OracleProviderId).Resolve<IComparisonService>();
			ISchemaComparisonOptions schemaComparisonOptions = comparisonService.Container.Resolve<ISchemaComparisonOptions>();
			// An extra SimpleOptionGroup is registered on the options and then filled by
			// AddOption. It carries the fourteen Oracle export settings below under their member
			// names.
			SimpleOptionGroup customGroup = new SimpleOptionGroup();
			schemaComparisonOptions.RegisterOptionGroup(customGroup);
			customGroup.AddOption("FormatDdlText", FormatDdlText);
			customGroup.AddOption("ExcludeDollarContained", ExcludeDollarContained);
			customGroup.AddOption("IncludeCascadeConstraints", IncludeCascadeConstraints);
			customGroup.AddOption("IncludeConnectCommand", IncludeConnectCommand);
			customGroup.AddOption("WritePasswordForConnectCommand", WritePasswordForConnectCommand);
			customGroup.AddOption("IncludeDrop", IncludeDrop);
			customGroup.AddOption("IncludePurge", IncludePurge);
			customGroup.AddOption("IncludePermissions", IncludePermissions);
			customGroup.AddOption("IncludeTablespaces", IncludeTablespaces);
			customGroup.AddOption("DisableConstraints", DisableConstraints);
			customGroup.AddOption("ExcludeStartNextForMView", ExcludeStartNextForMView);
			customGroup.AddOption("IncludeIndexes", IncludeIndexes);
			customGroup.AddOption("IncludeComments", IncludeComments);
			customGroup.AddOption("ExcludePartitionListForLocalIndex", ExcludePartitionListForLocalIndex);
			// The remaining values are set by name directly on the options object. Some keep the
			// member name, and others are translated into the inverse flag.
			schemaComparisonOptions.SetValue("ListIndividualHashPartitions", ListIndividualHashPartitions);
			schemaComparisonOptions.SetValue("IncludePartitionClause", IncludePartitionClause);
			schemaComparisonOptions.SetValue("IncludeIndexPartitionTablespace", IncludeIndexPartitionTablespace);
			schemaComparisonOptions.SetValue("IncludePartitionTablespace", IncludePartitionTablespace);
			// Inverted: GenerateComments true gives ExcludeComments false.
			schemaComparisonOptions.SetValue("ExcludeComments", !GenerateComments);
			schemaComparisonOptions.SetValue("UseSchemaNamePrefix", UseSchemaNamePrefix);
			schemaComparisonOptions.SetValue("IgnoreColumnDefaultValues", IgnoreColumnDefaultValues);
			schemaComparisonOptions.SetValue("IncludeBodies", IncludeBodies);
			schemaComparisonOptions.SetValue("UseCreateOrReplace", UseCreateOrReplace);
			// Inverted: IncludePermissions false gives IgnorePermissions true. IncludePermissions
			// was also added to the custom group above with its own value.
			schemaComparisonOptions.SetValue("IgnorePermissions", !IncludePermissions);
			// One IncludeConstraints flag drives five settings. For example, IncludeConstraints =
			// false sets IgnoreForeignKeys, IgnoreNotNullConstraints, IgnoreCheckConstraints,
			// IgnoreUniqueConstraints and IgnorePrimaryKeys all to true.
			schemaComparisonOptions.SetValue("IgnoreForeignKeys", !IncludeConstraints);
			schemaComparisonOptions.SetValue("IgnoreNotNullConstraints", !IncludeConstraints);
			schemaComparisonOptions.SetValue("IgnoreCheckConstraints", !IncludeConstraints);
			schemaComparisonOptions.SetValue("IgnoreUniqueConstraints", !IncludeConstraints);
			schemaComparisonOptions.SetValue("IgnorePrimaryKeys", !IncludeConstraints);
			// IncludePhysicalAttributesClause drives both the storage-clause and the
			// physical-attributes setting, inverted. IncludeTablespaces still goes into the custom
			// group with its own value regardless.
			schemaComparisonOptions.SetValue("IgnoreStorageClause", !IncludePhysicalAttributesClause);
			schemaComparisonOptions.SetValue("IgnorePhysicalAttributes", !IncludePhysicalAttributesClause);
			return schemaComparisonOptions;
		}

		/// <summary>
		/// The new instance first receives its initializer values, and CopyTo then copies from this
		/// instance onto it. The result is typed as object, so callers cast it back.
		/// </summary>
		public override object Clone()
		{
			OracleSchemaExportOptionGroup oracleSchemaExportOptionGroup = new OracleSchemaExportOptionGroup();
			CopyTo(oracleSchemaExportOptionGroup);
			return oracleSchemaExportOptionGroup;
		}
	}
}
