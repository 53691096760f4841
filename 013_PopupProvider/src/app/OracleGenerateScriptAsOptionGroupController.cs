/*
 * Decides how the Oracle generate-script-as option group behaves in option UIs. Values are read
 * and written straight through the group, and no option gets a special editor or its own text.
 * Every option is visible and enabled, except that IncludeTablespaces is enabled only while
 * IncludePhysicalAttributesClause is true.
 */
using System.Collections.Generic;

using Devart.Shell;

namespace Devart.SytaTor.Oracle
{
	internal class OracleGenerateScriptAsOptionGroupController : IOptionGroupController
	{
		public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			return false;
		}

		public object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		public string GetDescription(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public string GetDisplayText(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public string GetName(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}

		public bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			return false;
		}

		public bool IsEnabled(object context, IOptionGroup group, string name)
		{
			OracleGenerateScriptAsOptionGroup oracleGenerateScriptAsOptionGroup = (OracleGenerateScriptAsOptionGroup)group;
			// The cast throws for any other group type. For example, "IncludeTablespaces" with
			// IncludePhysicalAttributesClause false yields false, and any other name yields true.
			return name != "IncludeTablespaces" || oracleGenerateScriptAsOptionGroup.IncludePhysicalAttributesClause;
		}

		public bool IsVisible(object context, IOptionGroup group, string name)
		{
			return true;
		}

		public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}

		public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			group.SetValue(name, value);
			return true;
		}
	}
}
