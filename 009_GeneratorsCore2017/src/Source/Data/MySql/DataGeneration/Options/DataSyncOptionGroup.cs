/*
 * Defines the option set for MySQL data-generation synchronization and the controller that drives
 * its options dialog. DataSyncOptionGroup stores persisted flags and sizes and exposes them by
 * string name through GetValue, SetValue and IsOptionSupported. Some names map to fixed values or
 * read-only errors, and unknown names go to the base class. The controller is bound through the
 * OptionGroupController attribute. It formats the LimitBulk and UseCommitMode captions from
 * BulkMaxSize and CommitPageLength, edits those numbers in dialogs, gates DropCheckConstraints on
 * server support, and keeps DropKeys and DisableForeignKeys consistent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.MySql;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    /// <summary>
    /// The attributes attach MySqlDgDataSynchronizationOptionGroupController to this group and
    /// declare the Common and ScriptComments categories that the properties' Category attributes
    /// refer to.
    /// </summary>
    [Serializable]
    [OptionGroupController(typeof(MySqlDgDataSynchronizationOptionGroupController))]
    [OptionGroup(Name = "MySqlDataGenerationSync", Feature = "DataGenerator")]
    [CategoryInfo("Common", typeof(CompareSR), "Synchronization_CategoryCommonOptions",
        "Synchronization_CategoryCommonDescription", -1, 1)]
    [CategoryInfo("ScriptComments", typeof(CompareSR), "Synchronization_CategoryScriptCommentsOptions",
        "Synchronization_CategoryScriptCommentsDescription", -1, 2)]
    public class DataSyncOptionGroup : DgDataSynchronizationOptions
    {
        public DataSyncOptionGroup()
        {
            // Runs the inherited SetDefaults. DefaultValue attributes do not assign anything by
            // themselves, so without this call the properties would start at false and 0.
            this.SetDefaults();
        }

        #region Common options
        
        /// <summary>
        /// Has no Category or Name attribute, but it is persisted and is still reachable by name
        /// through GetValue and SetValue.
        /// </summary>
        [DefaultValue(false)]
        [Persistent]
        public bool UseDelimiter { get; set; }

        [Persistent]
        [Category("Common")]
        [DefaultValue(true)]
        public bool UseSchemaNamePrefix { get; set; }

        [Category("Common")]
        [DefaultValue(false)]
        [Name(typeof(MySqlDataGeneratorSR), "DataGenerationOptionName_UseCommitMode")]
        [SortOrder(3)]
        [Persistent]
        [FullDescription(typeof(CompareSR), "DataSynchronizationOptionDesc_UseCommitMode")]
        public bool UseCommitMode { get; set; }

        /// <summary>
        /// This is the page size shown in the UseCommitMode caption and edited from that option's
        /// dialog, which only accepts 1 to 99999.
        /// </summary>
        [DefaultValue(200)]
        [Persistent]
        public int CommitPageLength { get; set; }

        /// <summary>
        /// Unlike its neighbours, it carries no Persistent or DefaultValue attribute; it is still
        /// read, written and compared in Equals like the others.
        /// </summary>
        public bool BulkInsert { get; set; }

        /// <summary>
        /// Its caption is built by the controller from BulkMaxSize in thousands, and editing it
        /// opens a dialog that changes BulkMaxSize rather than this flag.
        /// </summary>
        [Persistent]
        [DefaultValue(true)]
        [Name(typeof(MySqlDataGeneratorSR), "DataGenerationOptionName_LimitBulk")]
        [FullDescription(typeof(MySqlCompareSR), "DataSynchronizationOptionDesc_LimitBulkSize")]
        [SortOrder(4)]
        [Category("Common")]
        public bool LimitBulk { get; set; }

        /// <summary>
        /// Held in raw units, while the dialog works in thousands. The default 300000 shows as 300,
        /// and entering 45 stores 45000, so the editable range is 1000 to 999000.
        /// </summary>
        [DefaultValue(300000)]
        [Persistent]
        public int BulkMaxSize { get; set; }

        /// <summary>
        /// Overrides the base property only to attach persistence, category, ordering and resource
        /// attributes; the value itself is an ordinary auto-property.
        /// </summary>
        [StringResource(typeof(CompareSR), "IncludeUseDatabase")]
        [SortOrder(-1)]
        [DefaultValue(true)]
        [Persistent]
        [Category("Common")]
        [FullDescription(typeof(CompareSR), "IncludeUseDatabaseDescription")]
        public override bool IncludeUseDatabase { get; set; }

        /// <summary>
        /// The controller hides and disables this option when the connected server reports no
        /// CheckConstraint support.
        /// </summary>
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DropCheckConstraints")]
        [Persistent]
        [DefaultValue(false)]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DropCheckConstraints")]
        [SortOrder(-1)]
        [Category("Common")]
        public bool DropCheckConstraints { get; set; }

        /// <summary>
        /// The controller ties this flag to DropKeys: switching it off also switches DropKeys off.
        /// </summary>
        [SortOrder(5)]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DisableForeignKeys")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DisableForeignKeys")]
        [DefaultValue(false)]
        [Category("Common")]
        [Persistent]
        public bool DisableForeignKeys { get; set; }

        /// <summary>
        /// Switching this on also forces DisableForeignKeys on, through the controller's
        /// OnValueChanging.
        /// </summary>
        [Persistent]
        [SortOrder(6)]
        [Category("Common")]
        [DefaultValue(false)]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DropKeys")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_DropKeys")]
        public bool DropKeys { get; set; }

        [Name(typeof(CompareSR), "DataSynchronizationOptions_DisableDmlTrigger")]
        [Category("Common")]
        [Persistent]
        [SortOrder(9)]
        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_DisableDmlTriggers")]
        [DefaultValue(true)]
        public bool DisableDmlTriggers { get; set; }

        [Persistent]
        [DefaultValue(false)]
        [Category("Common")]
        public bool CheckConcurrencyUpdates { get; set; }

        #endregion

        #region ScriptComments

        [FullDescription(typeof(DataGeneratorSR), "DataGenerationOptionDesc_ExcludeComments")]
        [Name(typeof(CompareSR), "DataSynchronizationOptions_ExcludeComments")]
        [Persistent]
        [SortOrder(12)]
        [DefaultValue(false)]
        [Category("ScriptComments")]
        public bool ExcludeComments { get; set; }

        #endregion ScriptComments

        [Category("Common")]
        [DefaultValue(false)]
        [Name(typeof(MySqlCompareSR), "DataSynchronizationOptionName_ConvertFromArchiveEngine")]
        [Persistent]
        [FullDescription(typeof(MySqlCompareSR), "DataSynchronizationOptionDesc_ConvertFromArchiveEngine")]
        public bool ConvertFromArchiveEngine { get; set; }

        [DefaultValue(false)]
        public bool IncludeIfExists { get; set; }

        /// <summary>
        /// Returns the same string as the OptionGroup attribute's Name on this class.
        /// </summary>
        public override string OptionsId
        {
            get { return "MySqlDataGenerationSync"; }
        }

        /// <summary>
        /// Resolves an option by name. Most names read the matching property, a few return constant
        /// false with no backing property, and anything not listed falls to the base class.
        /// </summary>
        public override object GetValue(string optionName)
        {
            switch (optionName)
            {
                #region Common

                case "SynchronizeType":
                    return this.SynchronizeType;

                // This is an alias: both this name and UseSchemaNamePrefix read the same property.
                case "UseSubSchemaNamePrefix":
                    return this.UseSchemaNamePrefix;

                case "UseSchemaNamePrefix":
                    return this.UseSchemaNamePrefix;

                // There is no property behind this name; it always reads as false here, and
                // SetValue rejects writes to it.
                case "ExecuteAsSingleTransaction":
                    return false;

                case "IncludePrintComments":
                    return false;

                case "DisableForeignKeys":
                    return this.DisableForeignKeys;

                case "DisableDmlTriggers":
                    return this.DisableDmlTriggers;

                case "DropKeys":
                    return this.DropKeys;

                case "CheckConcurrencyUpdates":
                    return this.CheckConcurrencyUpdates;

                case "BulkInsert":
                    return this.BulkInsert;

                case "UseDelimiter":
                    return this.UseDelimiter;

                case "LimitBulk":
                    return this.LimitBulk;

                case "BulkMaxSize":
                    return this.BulkMaxSize;

                case "UseCommitMode":
                    return this.UseCommitMode;

                case "CommitPageLength":
                    return this.CommitPageLength;

                case "ConvertFromArchiveEngine":
                    return this.ConvertFromArchiveEngine;

                // These names always read false. DisableDdlTriggers is among them, but SetValue
                // does not list it, so a write to it goes to the base class.
                case "BackupDatabase":
                case "DisableDdlTriggers":
                case "DropDefaultConstraints":
                case "DropNotNullConstraints":
                case "SynchronizeViaFiles":
                {
                    return false;
                }

                #endregion
                #region ScriptComments

                case "ExcludeComments":
                    return this.ExcludeComments;

                #endregion

                case "IncludeIfExists":
                {
                    return this.IncludeIfExists;
                }

                case "IncludeUseDatabase":
                {
                    return this.IncludeUseDatabase;
                }

                case "DropCheckConstraints":
                {
                    return this.DropCheckConstraints;
                }
                default:
                {
                    // Names this class does not know, such as OpenScriptInEditor, are left to the
                    // base implementation.
                    return base.GetValue(optionName);
                }
            }
        }

        /// <summary>
        /// Writes an option by name. Each cast unboxes exactly, so a value of the wrong boxed type
        /// throws InvalidCastException, and null for a bool or int option throws
        /// NullReferenceException.
        /// </summary>
        public override void SetValue(string optionName, object value)
        {
            switch (optionName)
            {
                #region Common
                
                case "SynchronizeType":
                    this.SynchronizeType = (SynchronizeType) value;
                    break;

                case "UseSubSchemaNamePrefix":
                    // The alias writes the same property as UseSchemaNamePrefix, so the two names
                    // can never disagree.
                    this.UseSchemaNamePrefix = (bool) value;
                    break;

                case "UseSchemaNamePrefix":
                    this.UseSchemaNamePrefix = (bool) value;
                    break;

                // A write to this name is silently ignored, while GetValue keeps returning false
                // for it.
                case "IncludePrintComments":
                    break;

                case "ExecuteAsSingleTransaction":
                case "BackupDatabase":
                case "DropDefaultConstraints":
                case "DropNotNullConstraints":
                case "SynchronizeViaFiles":
                {
                    // These names are read-only: any write throws, and the controller's SetValue
                    // lets that exception propagate to its caller.
                    throw new NotSupportedException("This option is readonly.");
                }

                case "DisableForeignKeys":
                    this.DisableForeignKeys = (bool) value;
                    break;

                case "DisableDmlTriggers":
                    this.DisableDmlTriggers = (bool) value;
                    break;

                case "DropKeys":
                    this.DropKeys = (bool) value;
                    break;

                case "CheckConcurrencyUpdates":
                    this.CheckConcurrencyUpdates = (bool) value;
                    break;

                case "BulkInsert":
                    this.BulkInsert = (bool) value;
                    break;

                case "UseDelimiter":
                    this.UseDelimiter = (bool) value;
                    break;

                case "LimitBulk":
                    this.LimitBulk = (bool) value;
                    break;

                case "BulkMaxSize":
                    // The value must be a boxed int in raw units. A boxed long, or a value in
                    // thousands from the dialog that was not multiplied, would be rejected or
                    // stored wrongly sized.
                    this.BulkMaxSize = (int) value;
                    break;

                case "UseCommitMode":
                    this.UseCommitMode = (bool) value;
                    break;

                case "CommitPageLength":
                    this.CommitPageLength = (int) value;
                    break;

                case "ConvertFromArchiveEngine":
                    this.ConvertFromArchiveEngine = (bool) value;
                    break;

                #endregion

                #region ScriptComments

                case "ExcludeComments":
                    this.ExcludeComments = (bool) value;
                    break;

                #endregion

                case "IncludeIfExists":
                {
                    this.IncludeIfExists = (bool) value;
                    break;
                }

                case "IncludeUseDatabase":
                {
                    this.IncludeUseDatabase = (bool) value;
                    break;
                }

                case "DropCheckConstraints":
                {
                    this.DropCheckConstraints = (bool) value;
                    break;
                }
                default:
                {
                    // Unknown names go to the base class, so its own options stay writable through
                    // this group.
                    base.SetValue(optionName, value);
                    break;
                }
            }
        }

        /// <summary>
        /// Reports true for every name this class answers in GetValue, including read-only ones
        /// such as ExecuteAsSingleTransaction that SetValue rejects. Names like
        /// IncludePrintComments and BackupDatabase are not listed, so the base class decides for
        /// them.
        /// </summary>
        public override bool IsOptionSupported(string optionName)
        {
            switch (optionName)
            {
                #region Common

                case "SynchronizeType":
                case "UseSubSchemaNamePrefix":
                case "UseSchemaNamePrefix":
                case "ExecuteAsSingleTransaction":
                case "DisableForeignKeys":
                case "DisableDmlTriggers":
                case "DisableDdlTriggers":
                case "DropKeys":
                case "SynchronizeViaFiles":
                case "CheckConcurrencyUpdates":
                case "DropNotNullConstraints":
                case "DropDefaultConstraints":
                case "ExcludeComments":
                case "BulkInsert":
                case "UseDelimiter":
                case "LimitBulk":
                case "BulkMaxSize":
                case "UseCommitMode":
                case "CommitPageLength":
                case "ConvertFromArchiveEngine":
                case "IncludeIfExists":
                case "IncludeUseDatabase":
                case "DropCheckConstraints":
                {
                    return true;
                }
                #endregion
                default:
                {
                    return base.IsOptionSupported(optionName);
                }
            }
        }

        /// <summary>
        /// Equality requires obj to be this type or a subclass and base.Equals to hold, and then
        /// compares the listed properties one by one.
        /// </summary>
        public override bool Equals(object obj)
        {
            var right = obj as DataSyncOptionGroup;

            if (right == null)
                return false;

            return base.Equals(obj)
                   && this.SynchronizeType == right.SynchronizeType
                   && this.UseSchemaNamePrefix == right.UseSchemaNamePrefix
                   && this.ExcludeComments == right.ExcludeComments
                   && this.DisableForeignKeys == right.DisableForeignKeys
                   && this.DisableDmlTriggers == right.DisableDmlTriggers
                   && this.DropKeys == right.DropKeys
                   && this.CheckConcurrencyUpdates == right.CheckConcurrencyUpdates
                   && this.UseCommitMode == right.UseCommitMode
                   && this.CommitPageLength == right.CommitPageLength
                   && this.BulkMaxSize == right.BulkMaxSize
                   && this.LimitBulk == right.LimitBulk
                   && this.BulkInsert == right.BulkInsert
                   && this.ConvertFromArchiveEngine == right.ConvertFromArchiveEngine
                   && this.IncludeUseDatabase == right.IncludeUseDatabase
                   && this.DropCheckConstraints == right.DropCheckConstraints;
        }

        public override int GetHashCode()
        {
            // Only the base hash is used, so the properties compared in Equals do not change it;
            // instances differing only in those properties share a hash and are separated by
            // Equals.
            return base.GetHashCode();
        }
    }

    internal partial class MySqlDgDataSynchronizationOptionGroupController : IOptionGroupController
    {
        /// <summary>
        /// Yields null when the context does not implement IDataConnectionSupport, which the
        /// callers below turn into "supported".
        /// </summary>
        private static IDataConnectionSupport GetConnectionSupport(object context)
        {
            return context as IDataConnectionSupport;
        }

        #region IOptionGroupController Members

        /// <summary>
        /// Uses the same text as GetDisplayText, so names other than LimitBulk and UseCommitMode
        /// get null here too.
        /// </summary>
        public string GetName(object context, IOptionGroup group, string name)
        {
            return GetDisplayText(context, group, name);
        }

        /// <summary>
        /// For the two special options, this finds the property on the group's runtime type by
        /// reflection and reads its NameAttribute. It then rebuilds that resource string as a
        /// StringResourceAttribute and formats it with the related current number.
        /// </summary>
        public string GetDisplayText(object context, IOptionGroup group, string name)
        {
            string bulkMaxSize;
            string commitPageLength;

            if (name == "LimitBulk")
            {
                object[] attributes = group.GetType().GetProperty(name).GetCustomAttributes(typeof(NameAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    var nameAttribute = (NameAttribute)attributes[0];

                    var resource = new StringResourceAttribute(nameAttribute.Resource, nameAttribute.Name);

                    // With BulkMaxSize 300000 the placeholder receives 300. The division is
                    // integer, so 1500 becomes 1.
                    bulkMaxSize = String.Format(resource.GetValue(), group.GetValue<int>("BulkMaxSize") / 1000);

                    return bulkMaxSize;
                }
            }

            if (name == "UseCommitMode")
            {
                object[] attributes = group.GetType().GetProperty(name).GetCustomAttributes(typeof(NameAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    var nameAttribute = (NameAttribute)attributes[0];

                    var resource = new StringResourceAttribute(nameAttribute.Resource, nameAttribute.Name);

                    commitPageLength = String.Format(resource.GetValue(), group.GetValue<int>("CommitPageLength"));

                    return commitPageLength;
                }
            }

            // Other names, or a property without NameAttribute, return null.
            return null;
        }

        public string GetDescription(object context, IOptionGroup group, string name)
        {
            return null;
        }

        /// <summary>
        /// The null-conditional makes the comparison null != false when there is no connection
        /// support, which is true, so the option is disabled only when the server explicitly
        /// answers false.
        /// </summary>
        public bool IsEnabled(object context, IOptionGroup group, string name)
        {
            if (name == "DropCheckConstraints")
                return GetConnectionSupport(context)?.ServerInformation.IsPropertySupported("CheckConstraint") != false;

            return true;
        }

        /// <summary>
        /// This uses the same test as IsEnabled, so DropCheckConstraints is shown and enabled
        /// together, or hidden and disabled together.
        /// </summary>
        public bool IsVisible(object context, IOptionGroup group, string name)
        {
            if (name == "DropCheckConstraints")
                return GetConnectionSupport(context)?.ServerInformation.IsPropertySupported("CheckConstraint") != false;

            return true;
        }

        /// <summary>
        /// This must stay in step with Edit, which opens a dialog only for these two names and
        /// returns false for everything else.
        /// </summary>
        public bool HasSpecialEditor(object context, IOptionGroup group, string name)
        {
            return name == "LimitBulk" || name == "UseCommitMode";
        }

        public object GetValue(object context, IOptionGroup group, string name)
        {
            return group.GetValue(name);
        }

        /// <summary>
        /// For these four names, the current value is returned as the "default", so restoring
        /// defaults leaves them as they are. Every other name takes the group's declared default.
        /// </summary>
        public object GetDefaultValue(object context, IOptionGroup group, string name)
        {
            if (name == "SynchronizeType" ||
                name == "OpenScriptInEditor" ||
                name == "SynchronizationEditorFileName" ||
                name == "SynchronizationFileName")
                return group.GetValue(name);

            return group.GetDefaultValue(name);
        }

        public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
        {
            // Always reports success and leaves optionsToRefresh untouched. A read-only name makes
            // group.SetValue throw instead of returning false.
            group.SetValue(name, value);
            return true;
        }

        public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
        {
            if (name == "LimitBulk")
            {
                // The dialog starts from BulkMaxSize in thousands, matching the unit used in the
                // caption.
                using (var editor = new CustomValueEditor(group.GetValue<int>("BulkMaxSize") / 1000,
                    MySqlCompareSR.DataSynchronizationOptionDesc_LimitBulkSize))
                {
                    editor.AllowZeroValue = false;
                    // The mask accepts one to three digits without a leading zero, so entries run
                    // from 1 to 999, and zero is also refused explicitly.
                    editor.SetEditorMask(@"[1-9]\d{0,2}", DevExpress.XtraEditors.Mask.MaskType.RegEx);

                    if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) != System.Windows.Forms.DialogResult.OK)
                    {
                        // On cancel, nothing is written and false is returned.
                        return false;
                    }

                    // The cast binds before the multiplication, so the result is converted first
                    // and then scaled; entering 250 stores 250000.
                    group.SetValue("BulkMaxSize", (int) editor.Result * 1000);
                    return true;
                }
            }

            if (name == "UseCommitMode")
            {
                using (var editor = new CustomValueEditor(group.GetValue<int>("CommitPageLength"),
                    CompareSR.DataSynchronizationOptionDesc_CommitPageLength))
                {
                    editor.AllowZeroValue = false;
                    // The mask allows one to five digits without a leading zero, which gives 1 to
                    // 99999 rows per commit.
                    editor.SetEditorMask(@"[1-9]\d{0,4}", DevExpress.XtraEditors.Mask.MaskType.RegEx);

                    if (editor.ShowDialog(ServiceManager.Windows.DialogOwner) != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }

                    // The page length is stored exactly as entered, with no scaling, unlike
                    // BulkMaxSize.
                    group.SetValue("CommitPageLength", editor.Result);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Keeps the rule that DropKeys implies DisableForeignKeys before a change is applied.
        /// newValue must be a boxed bool, and the change is never vetoed because the method always
        /// returns true.
        /// </summary>
        public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue,
            IList<string> optionsToRefresh)
        {
            bool currentValue = false;

            switch (name)
            {
                case "DropKeys":

                    currentValue = group.GetValue<bool>("DisableForeignKeys");
                    // An OR with the new DropKeys value only ever turns the partner on. DropKeys
                    // true gives false | true = true, while DropKeys false leaves
                    // DisableForeignKeys as it was.
                    currentValue |= (bool) newValue;
                    group.SetValue("DisableForeignKeys", currentValue);
                    // The partner is written directly to the group, so it is added to the refresh
                    // list for the dialog to redraw it.
                    optionsToRefresh.Add("DisableForeignKeys");

                    break;

                case "DisableForeignKeys":

                    currentValue = group.GetValue<bool>("DropKeys");
                    // An AND with the new value only ever turns the partner off.
                    // DisableForeignKeys false gives DropKeys & false = false, while true leaves
                    // DropKeys unchanged.
                    currentValue &= (bool) newValue;
                    group.SetValue("DropKeys", currentValue);
                    optionsToRefresh.Add("DropKeys");

                    break;
            }

            return true;
        }

        #endregion
    }
}
