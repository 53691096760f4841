/*
 * Holds a set of persisted boolean options for Oracle schema export, derived from
 * SchemaExportOptionGroup and registered as option group "OracleProjectWizard" under the
 * "SchemaTools" feature. Each option pairs a label and description resource key (from SytaTor.SR
 * or OracleSR) with a Category name and a declared default. The category names must match one of
 * the three categories that the class-level CategoryInfo attributes define. Clone builds a copy
 * through the base CopyTo. GetValue adds a derived "IgnorePermissions" name on top of the base
 * name lookup.
 */
using System.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.SchemaTools;
using Devart.Shell;
using Devart.Shell.UI;

namespace Devart.SytaTor.Oracle
{
    /// <summary>
    /// The CategoryInfo entries below give "Partitioning", "Tables/Views" and "General" their
    /// resource keys and numeric parameters, with OverrideBaseDefinition set so these definitions
    /// take precedence over any inherited ones of the same name; an option whose Category string
    /// matches none of them falls outside these three.
    /// </summary>
    [OptionGroup(Name = "OracleProjectWizard", Feature = "SchemaTools")]
    [OptionGroupController(typeof(OracleProjectOptionGroupController))]
    [CategoryInfo("Partitioning",
        typeof(SytaTor.DbStringsRes), "DdlOptionsCategory_Partitions",
        "DdlOptionsCategoryDescription_Partitions", 1007, 2,
        OverrideBaseDefinition = true)]
    [CategoryInfo("Tables/Views",
        typeof(SytaTor.DbStringsRes), "DdlOptionsCategory_Tables",
        "DdlOptionsCategoryDescription_Tables", 1009, 1,
        OverrideBaseDefinition = true)]
    [CategoryInfo("General",
        typeof(SytaTor.DbStringsRes), "DdlOptionsCategory_General",
        "DdlOptionsCategoryDescription_General", 18, 0,
        OverrideBaseDefinition = true)]
    internal sealed class OracleProjectOptionGroup : SchemaExportOptionGroup
    {
        /// <summary>
        /// The body is empty, so a new instance starts from the field initializers below and
        /// whatever the base constructor sets; Clone relies on this before overwriting values with
        /// CopyTo.
        /// </summary>
        public OracleProjectOptionGroup()
        {
        }

        /// <summary>
        /// Returns the caption from OracleSR, so any code that shows the group as text shows the
        /// caption, not the type name.
        /// </summary>
        public override string ToString()
        {
            return OracleSR.UserSettings_OracleProjectWizardCaption;
        }

        /// <summary>
        /// DefaultValue is metadata for designers and serializers and assigns nothing by itself;
        /// the value a new instance actually holds comes from an initializer or from code outside
        /// this class.
        /// </summary>
        [Persistent]
        [StringResource(typeof (SytaTor.SR), "DdlOption_FormatDDLText")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_FormatDDLText")]
        [Category("General")]
        [DefaultValue(true)]
        public bool FormatDdlText { get; set; }

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_GenerateComments")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_GenerateComments")]
        [Category("General")]
        [DefaultValue(true)]
        public bool GenerateComments { get; set; }

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludePermissions")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludePermissions")]
        [Category("General")]
        [DefaultValue(false)]
        public bool IncludePermissions { get; set; }

        /// <summary>
        /// The attribute order differs from its neighbours, which has no effect: attribute order on
        /// a member carries no meaning in C#.
        /// </summary>
        [Persistent]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_UseCreateOrReplace")]
        [StringResource(typeof(SytaTor.SR), "DdlOption_UseCreateOrReplace")]
        [Category("General")]
        [DefaultValue(false)]
        public bool UseCreateOrReplace { get; set; }

        [Persistent]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludeConstraints")]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludeConstraints")]
        [Category("Tables/Views")]
        [DefaultValue(true)]
        public bool IncludeConstraints { get; set; }

        [Persistent]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludeIndexes")]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludeIndexes")]
        [Category("Tables/Views")]
        [DefaultValue(true)]
        public bool IncludeIndexes { get; set; }

        /// <summary>
        /// Some options are public fields rather than properties. Reflection-based tools that
        /// enumerate only properties, such as TypeDescriptor, will not list these, so a field
        /// option depends on the option framework reading fields as well.
        /// </summary>
        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludeCascadeConstraints")]
        [Category("General")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludeCascadeConstraints")]
        [DefaultValue(false)]
        public bool IncludeCascadeConstraints;

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludePurge")]
        [Category("General")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludePurge")]
        [DefaultValue(false)]
        public bool IncludePurge;

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludeComments")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludeComments")]
        [Category("Tables/Views")]
        [DefaultValue(true)]
        public bool IncludeComments { get; set; }

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludeTriggers")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludeTriggers")]
        [Category("Tables/Views")]
        [DefaultValue(true)]
        public bool IncludeTriggers { get; set; }

        /// <summary>
        /// Hidden from property browsers by Browsable(false) but still marked Persistent, so its
        /// value is saved and restored even though it has no visible editor.
        /// </summary>
        [Persistent]
        [Browsable(false)]
        [DefaultValue(false)]
        public bool UseDelimiter { get; set; }

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_IncludePartitionClause")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_IncludePartitionClause")]
        [Category("Partitioning")]
        [DefaultValue(true)]
        public bool IncludePartitionClause { get; set; }

        /// <summary>
        /// The Oracle-specific partitioning options take their text from OracleSR instead of the
        /// shared SytaTor.SR table, so their keys must exist in OracleSR.
        /// </summary>
        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludePartitionTablespace")]
        [Category("Partitioning")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePartitionTablespace")]
        [DefaultValue(false)]
        public bool IncludePartitionTablespace;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludeIndexPartitionTablespace")]
        [Category("Partitioning")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeIndexPartitionTablespace")]
        [DefaultValue(false)]
        public bool IncludeIndexPartitionTablespace;

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_UseSchemaNamePrefix")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_UseSchemaNamePrefix")]
        [Category("General")]
        [DefaultValue(true)]
        public bool UseSchemaNamePrefix;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludeUseDatabase")]
        [Category("General")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeUseDatabase")]
        [DefaultValue(false)]
        public bool IncludeUseDatabase;

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_ListIndividualHashPartitions")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_ListIndividualHashPartitions")]
        [Category("Partitioning")]
        [DefaultValue(true)]
        public bool ListIndividualHashPartitions { get; set; }

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_DisableConstraints")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_DisableConstraints")]
        [Category("Tables/Views")]
        [DefaultValue(false)]
        public bool DisableConstraints;

        [Persistent]
        [StringResource(typeof(SytaTor.SR), "DdlOption_ExcludeColumnDefaultValues")]
        [FullDescription(typeof(SytaTor.SR), "DdlOptionDescription_ExcludeColumnDefaultValues")]
        [Category("Tables/Views")]
        [DefaultValue(false)]
        public bool IgnoreColumnDefaultValues;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_ExcludePartitionListForLocalIndex")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludePartitionListForLocalIndex")]
        [Category("Partitioning")]
        [DefaultValue(false)]
        public bool ExcludePartitionListForLocalIndex;

        /// <summary>
        /// Unlike the true-defaulted auto-properties above, this field has an initializer. A
        /// freshly constructed instance therefore holds true here, matching its DefaultValue.
        /// </summary>
        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_ExcludeDollarContained")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludeDollarContained")]
        [Category("General")]
        [DefaultValue(true)]
        public bool ExcludeDollarContained = true;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludeBodies")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeBodies")]
        [Category("General")]
        [DefaultValue(true)]
        public bool IncludeBodies = true;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludePhysicalAttributesClause")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludePhysicalAttributesClause")]
        [Category("General")]
        [DefaultValue(true)]
        public bool IncludePhysicalAttributesClause = true;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_IncludeTablespaces")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_IncludeTablespaces")]
        [Category("General")]
        [DefaultValue(true)]
        public bool IncludeTablespaces = true;

        [Persistent]
        [StringResource(typeof(OracleSR), "DdlOption_ExcludeStartNextForMView")]
        [FullDescription(typeof(OracleSR), "DdlOptionDescription_ExcludeStartNextForMView")]
        [Category("Tables/Views")]
        [DefaultValue(true)]
        public bool ExcludeStartNextForMView = true;

        /// <summary>
        /// Returns a new, separate instance: the constructor runs first, then the base CopyTo
        /// overwrites its option values with this instance's values. The result is typed as object,
        /// so callers cast it back.
        /// </summary>
        public override object Clone()
        {
            OracleProjectOptionGroup o = new OracleProjectOptionGroup();
            // CopyTo is defined in the base class. Any option it does not copy keeps the value
            // from construction; for example, ExcludeDollarContained would stay true.
            CopyTo(o);
            return o;
        }

        /// <summary>
        /// This group supplies no comparison options. Every call returns null, so callers of this
        /// override must handle a null result.
        /// </summary>
        public override SytaTor.ISchemaComparisonOptions CreateComparisonOptions()
        {
            return null;
        }

        /// <summary>
        /// "IgnorePermissions" is answered as the negation of IncludePermissions, so the stored
        /// IncludePermissions value is the single source for both names. With IncludePermissions
        /// false, GetValue("IgnorePermissions") returns true. Every other name, including null,
        /// goes to the base lookup.
        /// </summary>
        public override object GetValue(string optionName)
        {
            // String == compares ordinally and is case-sensitive, so "ignorePermissions" does not
            // match here and is passed to base.GetValue unchanged.
            if (optionName == "IgnorePermissions")
                return !IncludePermissions;

            return base.GetValue(optionName);
        }
    }
}
