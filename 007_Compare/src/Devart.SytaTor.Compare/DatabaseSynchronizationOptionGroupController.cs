/*
 * Controls the database synchronization option group by passing values straight to and from the
 * group, with no custom names, texts or descriptions, every option enabled and visible, and no
 * special editors. The only special handling is in GetDefaultValue, which reports the current
 * stored value as the default for a fixed set of synchronization options.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
    internal sealed class DatabaseSynchronizationOptionGroupController : IOptionGroupController
    {
        public string GetName(object context, IOptionGroup group, string name)
        {
            return null;
        }
        
        public string GetDisplayText(object context, IOptionGroup group, string name)
        {
            return null;
        }

        public string GetDescription(object context, IOptionGroup group, string name)
        {
            return null;
        }

        public bool IsEnabled(object context, IOptionGroup group, string name)
        {
            return true;
        }

        public bool IsVisible(object context, IOptionGroup group, string name)
        {
            return true;
        }

        public bool HasSpecialEditor(object context, IOptionGroup group, string name)
        {
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public object GetDefaultValue(object context, IOptionGroup group, string name)
        {
            // For these names the default is the current value. For example, "SynchronizeType"
            // returns group.GetValue("SynchronizeType"), while any name not listed goes to
            // group.GetDefaultValue.
            switch (name)
            {
                case "SynchronizationFileName":
                case "SynchronizeType":
                case "SynchronizationEditorFileName":
                case "OpenScriptInEditor":
                case "RefreshAfterSynchronization":
                case "UseSchemaNamePrefix":
                case "ExcludeComments":
                case "IncludePrintComments":
                case "UseSqlExtensionCommands":
                case "AllowDefaultValues":
                    return group.GetValue(name);
            }
            return group.GetDefaultValue(name);
        }

        public object GetValue(object context, IOptionGroup group, string name)
        {
            return group.GetValue(name);
        }

        /// <summary>
        /// Writes through without checks, adds nothing to optionsToRefresh and always reports
        /// success.
        /// </summary>
        public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
        {
            group.SetValue(name, value);

            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
        public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
        {
            // Returns false because HasSpecialEditor reports no editor for any option.
            return false;
        }

        /// <summary>
        /// Accepts every change, so SetValue is never blocked here.
        /// </summary>
        public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
        {
            return true;
        }
    }
}
