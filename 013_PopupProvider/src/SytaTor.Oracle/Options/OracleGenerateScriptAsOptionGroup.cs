/*
 * Holds the Oracle settings for generating DDL scripts, grouped under General, Tables/Views and
 * Partitioning, each member marked persistent with a default value and localized caption.
 * CreateComparisonOptions turns these settings into a schema comparison options object resolved
 * through the Oracle comparison service. Some settings are passed under their own names in a
 * separate option group, while others are set directly on the options, several after inversion
 * into Ignore or Exclude flags. Clone, together with the base CopyTo, produces a copy of the same
 * runtime type.
 */
using Devart.SytaTor.SchemaTools;
using Devart.Shell;
using System.ComponentModel;

namespace Devart.SytaTor.Oracle
{
	/// <summary>
	/// The controller type handles editing of this group, and the CategoryInfo entries override the
	/// base definitions of the three categories used by the members below.
	/// </summary>
	[OptionGroupController(typeof(OracleGenerateScriptAsOptionGroupController))]
	[OptionGroup(Name = "OracleGenerateScriptAs", Feature = "GenerateScriptAs")]
	[CategoryInfo("General", typeof(DbStringsRes), "DdlOptionsCategory_General", "DdlOptionsCategoryDescription_General", 18, 0, OverrideBaseDefinition = true)]
	[CategoryInfo("Tables/Views", typeof(DbStringsRes), "DdlOptionsCategory_Tables", "DdlOptionsCategoryDescription_Tables", 1009, 1, OverrideBaseDefinition = true)]
	[CategoryInfo("Partitioning", typeof(DbStringsRes), "DdlOptionsCategory_Partitions", "DdlOptionsCategoryDescription_Partitions", 1007, 2, OverrideBaseDefinition = true)]
	internal sealed class OracleGenerateScriptAsOptionGroup : SchemaExportOptionGroup
	{

		[Persistent]
		[Category("General")]
		[DefaultValue(true)]
		[StringResource(typeof(SR), "DdlOption_FormatDDLText")]
		[FullDescription(typeof(SR), "DdlOptionDescription_FormatDDLText")]
		public bool FormatDdlText
		{
			get;
			set;
		}

		
		[StringResource(typeof(SR), "DdlOption_IncludeCascadeConstraints")]
		[FullDescription(typeof (SR), "DdlOptionDescription_IncludeCascadeConstraints")]
		[System.ComponentModel.DefaultValue(false)]
		[Persistent]
		[Category("General")]
		public bool IncludeCascadeConstraints;

		/// <summary>
		/// GenerateComments reaches the comparison options inverted, as ExcludeComments, so its
		/// default of true becomes ExcludeComments false.
		/// </summary>
		[DefaultValue(true)]
		[Category("General")]
		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_GenerateComments")]
		[StringResource(typeof(SR), "DdlOption_GenerateComments")]
		public bool GenerateComments
		{
			get;
			set;
		}

		[Persistent]
		[Category("General")]
		[DefaultValue(true)]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeCommit")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeCommit")]
		public bool IncludeCommit
		{
			get;
			set;
		}

		[Persistent]
		[Category("General")]
		[StringResource(typeof(SR), "DdlOption_IncludePurge")]
		[FullDescription(typeof (SR), "DdlOptionDescription_IncludePurge")]
		[System.ComponentModel.DefaultValue(false)]
		public bool IncludePurge;

		/// <summary>
		/// IncludePermissions is forwarded twice: as itself in the option group, and inverted as
		/// IgnorePermissions on the options.
		/// </summary>
		[DefaultValue(false)]
		[Persistent]
		[Category("General")]
		[StringResource(typeof(SR), "DdlOption_IncludePermissions")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludePermissions")]
		public bool IncludePermissions
		{
			get;
			set;
		}

		[StringResource(typeof(SR), "DdlOption_UseSchemaNamePrefix")]
		[Persistent]
		[FullDescription(typeof (SR), "DdlOptionDescription_UseSchemaNamePrefix")]
		[Category("General")]
		[DefaultValue(true)]
		public bool UseSchemaNamePrefix;

		[Persistent]
		[FullDescription(typeof(SR), "DdlOptionDescription_UseCreateOrReplace")]
		[DefaultValue(false)]
		[Category("General")]
		[StringResource(typeof(SR), "DdlOption_UseCreateOrReplace")]
		public bool UseCreateOrReplace
		{
			get;
			set;
		}

		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeDefine")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeDefine")]
		[Category("General")]
		[DefaultValue(true)]
		public bool IncludeDefine
		{
			get;
			set;
		}

		[StringResource(typeof(OracleSR), "DdlOption_IncludeNLSParameters")]
		[Category("General")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeNLSParameters")]
		[DefaultValue(true)]
		[Persistent]
		public bool IncludeNLSParameters
		{
			get;
			set;
		}

		/// <summary>
		/// DefaultValue does not assign anything; the initializer is what makes this field start
		/// true. Auto-properties here that carry DefaultValue(true) have no initializer and start
		/// false on construction unless other code applies the attribute defaults.
		/// </summary>
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeBodies")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeBodies")]
		[Persistent]
		[DefaultValue(true)]
		[Category("General")]
		public bool IncludeBodies = true;

		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeTablespaces")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeTablespaces")]
		[Category("General")]
		[DefaultValue(true)]
		public bool IncludeTablespaces = true;

		/// <summary>
		/// Turning this off sets both IgnoreStorageClause and IgnorePhysicalAttributes to true on
		/// the comparison options.
		/// </summary>
		[DefaultValue(true)]
		[Category("General")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludePhysicalAttributesClause")]
		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePhysicalAttributesClause")]
		public bool IncludePhysicalAttributesClause = true;

		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeSqlBlankLines")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeSqlBlankLines")]
		[Category("General")]
		[DefaultValue(true)]
		public bool IncludeSqlBlankLines
		{
			get;
			set;
		}

		[Persistent]
		[Category("Tables/Views")]
		[StringResource(typeof(SR), "DdlOption_IncludeIndexes")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeIndexes")]
		[DefaultValue(true)]
		public bool IncludeIndexes
		{
			get;
			set;
		}

		/// <summary>
		/// The member name differs from its resource key (ExcludeColumnDefaultValues);
		/// CreateComparisonOptions passes it as IgnoreColumnDefaultValues.
		/// </summary>
		[DefaultValue(false)]
		[FullDescription(typeof(SR), "DdlOptionDescription_ExcludeColumnDefaultValues")]
		[Category("Tables/Views")]
		[StringResource(typeof(SR), "DdlOption_ExcludeColumnDefaultValues")]
		[Persistent]
		public bool IgnoreColumnDefaultValues;

		/// <summary>
		/// This single switch drives five Ignore flags in CreateComparisonOptions: for example,
		/// false sets IgnoreForeignKeys, IgnoreNotNullConstraints, IgnoreCheckConstraints,
		/// IgnoreUniqueConstraints and IgnorePrimaryKeys all to true.
		/// </summary>
		[Persistent]
		[FullDescription(typeof (SR), "DdlOptionDescription_IncludeConstraints")]
		[Category("Tables/Views")]
		[StringResource(typeof (SR), "DdlOption_IncludeConstraints")]
		[DefaultValue(true)]
		public bool IncludeConstraints
		{
			get;
			set;
		}

		[Category("Tables/Views")]
		[FullDescription(typeof(SR), "DdlOptionDescription_IncludeComments")]
		[Persistent]
		[StringResource(typeof(SR), "DdlOption_IncludeComments")]
		[DefaultValue(true)]
		public bool IncludeComments
		{
			get;
			set;
		}

		[StringResource(typeof(SR), "DdlOption_IncludePartitionClause")]
		[Persistent]
		[DefaultValue(true)]
		[Category("Partitioning")]
		[FullDescription(typeof (SR), "DdlOptionDescription_IncludePartitionClause")]
		public bool IncludePartitionClause
		{
			get;
			set;
		}

		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_ExcludePartitionListForLocalIndex")]
		[DefaultValue(false)]
		[Category("Partitioning")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludePartitionListForLocalIndex")]
		public bool ExcludePartitionListForLocalIndex;

		[Persistent]
		[Category("Partitioning")]
		[StringResource(typeof(SR), "DdlOption_ListIndividualHashPartitions")]
		[FullDescription(typeof(SR), "DdlOptionDescription_ListIndividualHashPartitions")]
		[DefaultValue(true)]
		public bool ListIndividualHashPartitions
		{
			get;
			set;
		}

		[Category("Partitioning")]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePartitionTablespace")]
		[Persistent]
		[StringResource(typeof(OracleSR), "DdlOption_IncludePartitionTablespace")]
		[DefaultValue(false)]
		public bool IncludePartitionTablespace;

		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeIndexPartitionTablespace")]
		[DefaultValue(false)]
		[Category("Partitioning")]
		[StringResource(typeof(OracleSR), "DdlOption_IncludeIndexPartitionTablespace")]
		public bool IncludeIndexPartitionTablespace;

		[DefaultValue(true)]
		[StringResource(typeof(OracleSR), "DdlOption_ExcludeStartNextForMView")]
		[Category("Tables/Views")]
		[Persistent]
		[FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludeStartNextForMView")]
		public bool ExcludeStartNextForMView = true;

		/// <summary>
		/// The script type is persisted with the group but is not among the values
		/// CreateComparisonOptions passes on.
		/// </summary>
		[Persistent]
		[DefaultValue(GeneateScriptType.SingleFile)]
		public GeneateScriptType GeneateScriptType
		{
			get;
			set;
		}

		public OracleGenerateScriptAsOptionGroup()
		{
		}

		/// <summary>
		/// Returns the localized caption as the text form of the group instead of the type name.
		/// </summary>
		public override string ToString()
		{
			return SR.ShemaExportGenerateScriptAs;
		}

		/// <summary>
		/// Resolves the comparison service from the Oracle provider container, then an options
		/// object from that service's container, and fills it from the current values of this
		/// group. A SimpleOptionGroup is registered on the options first and filled afterwards. The
		/// values are plain bools copied at call time, so later changes to this group do not reach
		/// an options object already returned.
		/// </summary>
		public override ISchemaComparisonOptions CreateComparisonOptions()
		{
			Devart.SytaTor.Compare.IComparisonService comparisonService = ServiceManager.GetContainer(SytaTor.Constants.OracleProviderId).Resolve<Devart.SytaTor.Compare.IComparisonService>(new object[0]);
			ISchemaComparisonOptions options = comparisonService.Container.Resolve<ISchemaComparisonOptions>(new object[0]);
			Shell.Common.OptionGroup.SimpleOptionGroup group = new Shell.Common.OptionGroup.SimpleOptionGroup();
			options.RegisterOptionGroup(group);
			// Thirteen settings are added to the group under their own names; this is the only
			// route by which FormatDdlText, IncludeCommit, IncludeDefine, IncludeNLSParameters and
			// IncludeSqlBlankLines leave the group.
			group.AddOption("FormatDdlText", FormatDdlText);
			group.AddOption("IncludeCascadeConstraints", IncludeCascadeConstraints);
			group.AddOption("IncludeCommit", IncludeCommit);
			group.AddOption("IncludePurge", IncludePurge);
			group.AddOption("IncludePermissions", IncludePermissions);
			group.AddOption("IncludeTablespaces", IncludeTablespaces);
			group.AddOption("ExcludeStartNextForMView", ExcludeStartNextForMView);
			group.AddOption("IncludeIndexes", IncludeIndexes);
			group.AddOption("IncludeComments", IncludeComments);
			group.AddOption("ExcludePartitionListForLocalIndex", ExcludePartitionListForLocalIndex);
			group.AddOption("IncludeDefine", IncludeDefine);
			group.AddOption("IncludeNLSParameters", IncludeNLSParameters);
			group.AddOption("IncludeSqlBlankLines", IncludeSqlBlankLines);
			// From here on, values are set on the options object itself rather than in the group;
			// entries with ! map an Include or Generate setting onto an Ignore or Exclude key.
			options.SetValue("ExcludeComments", !GenerateComments);
			options.SetValue("UseSchemaNamePrefix", UseSchemaNamePrefix);
			options.SetValue("IgnoreColumnDefaultValues", IgnoreColumnDefaultValues);
			options.SetValue("IncludeBodies", IncludeBodies);
			options.SetValue("UseCreateOrReplace", UseCreateOrReplace);
			options.SetValue("IncludePartitionClause", IncludePartitionClause);
			options.SetValue("ListIndividualHashPartitions", ListIndividualHashPartitions);
			options.SetValue("IncludeIndexPartitionTablespace", IncludeIndexPartitionTablespace);
			options.SetValue("IncludePartitionTablespace", IncludePartitionTablespace);
			options.SetValue("IgnoreForeignKeys", !IncludeConstraints);
			options.SetValue("IgnoreNotNullConstraints", !IncludeConstraints);
			options.SetValue("IgnoreCheckConstraints", !IncludeConstraints);
			options.SetValue("IgnoreUniqueConstraints", !IncludeConstraints);
			options.SetValue("IgnorePrimaryKeys", !IncludeConstraints);
			options.SetValue("IgnorePermissions", !IncludePermissions);
			options.SetValue("IgnoreStorageClause", !IncludePhysicalAttributesClause);
			options.SetValue("IgnorePhysicalAttributes", !IncludePhysicalAttributesClause);
			return options;
		}

		/// <summary>
		/// Builds a new group with constructor defaults and lets the base CopyTo overwrite its
		/// values, so the copy keeps the runtime type OracleGenerateScriptAsOptionGroup.
		/// </summary>
		public override object Clone()
		{
			OracleGenerateScriptAsOptionGroup group = new OracleGenerateScriptAsOptionGroup();
			CopyTo(group);
			return group;
		}
	}
}
