/*
 * Controls how the Oracle schema export options are shown and edited. Values pass straight through
 * to the OracleSchemaExportOptionGroup, while InsertCommit gets a dialog editor and display text
 * built from InsertCommitAfter. IsEnabled ties two options to others, and SetValue adjusts
 * dependent options after each write.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Devart.SytaTor.SchemaTools;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Oracle
{
	internal class OracleSchemaExportOptionGroupController : IOptionGroupController
	{
		public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			if (name == "InsertCommit")
			{
				// The editor starts from the current InsertCommitAfter value and disallows zero.
				// On OK, both InsertCommit and the chosen count are written.
				using (CustomValueEditor customValueEditor = new CustomValueEditor(GetValue(context, group, "InsertCommitAfter"), DbStringsRes.DataOption_InsertCommitAfter))
				{
					customValueEditor.AllowZeroValue = false;
					if (customValueEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
					{
						group.SetValue("InsertCommit", true);
						group.SetValue("InsertCommitAfter", customValueEditor.Result);
						return true;
					}
				}
			}
			// Reached on cancel or for any other option name, leaving the group unchanged.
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
			if (name == "InsertCommit")
			{
				// Fills the resource format string with the current InsertCommitAfter value. Other
				// options return null.
				return string.Format(DbStringsRes.DataOption_InsertCommit, GetValue(context, group, "InsertCommitAfter"));
			}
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
			return name == "InsertCommit";
		}

		public bool IsEnabled(object context, IOptionGroup group, string name)
		{
			OracleSchemaExportOptionGroup oracleSchemaExportOptionGroup = (OracleSchemaExportOptionGroup)group;
			switch (name)
			{
				case "IncludeTablespaces":
					return oracleSchemaExportOptionGroup.IncludePhysicalAttributesClause;
				case "WritePasswordForConnectCommand":
					return oracleSchemaExportOptionGroup.IncludeConnectCommand;
				default:
					return true;
			}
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
			// The value is stored before the rules below run, so a group that fails the cast still
			// receives the write.
			group.SetValue(name, value);
			OracleSchemaExportOptionGroup oracleSchemaExportOptionGroup = (OracleSchemaExportOptionGroup)group;
			switch (name)
			{
				case "IncludeDrop":
					// Turning IncludeDrop on while the script type is OnlyData switches it to
					// OnlySchema. Turning it off leaves the script type as it was.
					if ((bool)value && oracleSchemaExportOptionGroup.GeneateScriptType == GeneateScriptType.OnlyData)
					{
						oracleSchemaExportOptionGroup.GeneateScriptType = GeneateScriptType.OnlySchema;
					}
					break;
				case "IncludeConnectCommand":
					// Switching IncludeConnectCommand off also clears
					// WritePasswordForConnectCommand and adds it to optionsToRefresh. Switching it
					// on keeps the password flag unchanged.
					if (!(bool)value)
					{
						oracleSchemaExportOptionGroup.WritePasswordForConnectCommand = false;
						optionsToRefresh.Add("WritePasswordForConnectCommand");
					}
					break;
			}
			return true;
		}
	}
}
