/*
 * Drives how the schema comparison option group is shown and edited. It gives special handling to
 * MappingSimilar, shown with a percentage in its label and edited through a dialog, and to
 * MappingSimilarPercent, which is hidden. All other options pass straight through to the group's
 * stored values and defaults. They get no display text or description, and IsEnabled returns true
 * for every option.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare
{
	public class SchemaComparisonOptionGroupController : IOptionGroupController
	{
		/// <summary>
		/// The name is taken from the display text, so it is null for every option except
		/// MappingSimilar.
		/// </summary>
		public virtual string GetName(object context, IOptionGroup group, string name)
		{
			return GetDisplayText(context, group, name);
		}

		public virtual string GetDisplayText(object context, IOptionGroup group, string name)
		{
			if (name == "MappingSimilar")
			{
				// Clamps the stored percent to the range 0 to 100 and writes it back, so building
				// the label also repairs an out-of-range value. For example, 150 is saved and
				// shown as 100.
				int num = group.GetValue<int>("MappingSimilarPercent");
				if (num < 0)
				{
					num = 0;
				}
				if (num > 100)
				{
					num = 100;
				}
				group.SetValue("MappingSimilarPercent", num);
				return string.Format(CompareSR.SchemaComparison_MappingSimilar, num);
			}
			return null;
		}

		public virtual string GetDescription(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public virtual bool IsEnabled(object context, IOptionGroup group, string name)
		{
			return true;
		}

		public virtual bool IsVisible(object context, IOptionGroup group, string name)
		{
			return name != "MappingSimilarPercent";
		}

		public virtual bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			return name == "MappingSimilar";
		}

		public virtual object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		public virtual object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}

		/// <summary>
		/// Stores every value as given and reports success; the percent is range-checked only when
		/// its label is built.
		/// </summary>
		public virtual bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			group.SetValue(name, value);
			return true;
		}

		public virtual bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			if (name == "MappingSimilar")
			{
				// The dialog is seeded with the current percent, allows zero and caps input at
				// 100. On OK it switches MappingSimilar on and saves the chosen percent. Cancel,
				// or any other option name, returns false and changes nothing.
				int value = group.GetValue<int>("MappingSimilarPercent");
				using (CustomValueEditor customValueEditor = new CustomValueEditor(value, CompareSR.SchemaComparison_MappingSimilarPercent))
				{
					customValueEditor.AllowZeroValue = true;
					customValueEditor.MaxValue = 100;
					customValueEditor.SetCurrentItem(value.ToString());
					if (customValueEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
					{
						group.SetValue("MappingSimilar", value: true);
						group.SetValue("MappingSimilarPercent", customValueEditor.Result);
						return true;
					}
				}
			}
			return false;
		}

		public virtual bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}
	}
}
