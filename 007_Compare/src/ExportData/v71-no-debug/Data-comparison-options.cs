/*
 * Controls how data-comparison options are labelled, shown, enabled and edited in an option grid.
 * Five compound options (RoundFloatTypes, IgnoreColumnsByMask, IncludeObjectsByMask,
 * ExcludeObjectsByMask, ToleranceInterval) each pair a visible toggle with hidden companion
 * settings. IsVisible hides the companions, HasSpecialEditor sends the toggles to Edit, and Edit
 * opens a modal dialog that writes both the toggle and its companions on OK. GetDisplayText folds
 * the companion value into the toggle's label. Plain reads and writes pass straight through to the
 * IOptionGroup, and IsEnabled turns off two options for PostgreSql or MySql routines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor.Compare.UI;

namespace Devart.SytaTor.Compare
{
	public class DataComparisonOptionGroupController : IOptionGroupController
	{
		/// <summary>
		/// Names are built by GetDisplayText, so the name and the label of an option always match,
		/// and both are null for any option outside the five compound ones.
		/// </summary>
		public virtual string GetName(object context, IOptionGroup group, string name)
		{
			return GetDisplayText(context, group, name);
		}

		public virtual string GetDisplayText(object context, IOptionGroup group, string name)
		{
			string str;
			string str1;
			switch (name)
			{
				case "RoundFloatTypes":
				{
					int value = group.GetValue<int>("RoundFloatTypesUpTo");
					// A negative stored precision is clamped to 0 and written back to the group,
					// so the label and later reads agree. For example, a stored -3 becomes 0 and
					// the label shows 0.
					if (value < 0)
					{
						value = 0;
						group.SetValue("RoundFloatTypesUpTo", value);
					}
					str = string.Format(CompareSR.DataComparisonOption_RoundFloatTypes, value);
					break;
				}
				case "IgnoreColumnsByMask":
				{
					str1 = group.GetValue<string>("MappingColumnsMask");
					// A null or empty mask gives the plain label. A mask such as "tmp_*" is
					// inserted into the expression form of the label instead.
					str = (!string.IsNullOrEmpty(str1) ? string.Format(CompareSR.DataComparisonOption_IgnoreColumnsByMaskExpression, str1) : CompareSR.DataComparisonOption_IgnoreColumnsByMask);
					break;
				}
				case "IncludeObjectsByMask":
				{
					str1 = group.GetValue<string>("IncludeObjectsMask");
					str = (!string.IsNullOrEmpty(str1) ? string.Format(CompareSR.DataComparisonOption_IncludeObjectsByMaskExpression, str1) : CompareSR.DataComparisonOption_IncludeObjectsByMask);
					break;
				}
				case "ExcludeObjectsByMask":
				{
					str1 = group.GetValue<string>("ExcludeObjectsMask");
					str = (!string.IsNullOrEmpty(str1) ? string.Format(CompareSR.DataComparisonOption_ExcludeObjectsByMaskExpression, str1) : CompareSR.DataComparisonOption_ExcludeObjectsByMask);
					break;
				}
				case "ToleranceInterval":
				{
					// Edit stores the absolute value, so a tolerance set through the dialog is
					// never negative.
					decimal value1 = group.GetValue<decimal>("ToleranceIntervalValue");
					str = string.Format(CompareSR.DataComparisonOption_ToleranceInterval, value1);
					break;
				}
				default:
				{
					str = null;
					break;
				}
			}
			return str;
		}

		public virtual string GetDescription(object context, IOptionGroup group, string name)
		{
			// Only IsEmptyStringEqualsNull has a description; every other name returns null.
			if (name == "IsEmptyStringEqualsNull")
			{
				return CompareSR.DataComparisonOptionDesc_IsEmptyStringEqualsNull;
			}
			return null;
		}

		public virtual object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		public virtual object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}

		public virtual bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			// This list must match the cases in Edit and GetDisplayText. Adding a compound option
			// also needs its companion settings hidden in IsVisible.
			if (name == "RoundFloatTypes" || name == "IgnoreColumnsByMask" || name == "ExcludeObjectsByMask" || name == "IncludeObjectsByMask" || name == "ToleranceInterval")
			{
				return true;
			}
			return false;
		}

		public virtual bool IsEnabled(object context, IOptionGroup group, string name)
		{
			IStorageRoutine storageRoutine = context as IStorageRoutine;
			// A context that is not an IStorageRoutine leaves every option enabled. For example, a
			// MySql source with any target disables CompareViews and CompareClrTypesAsBinary.
			if (storageRoutine != null && (storageRoutine.SourceProvider.Type == StorageTypes.PostgreSql || storageRoutine.TargetProvider.Type == StorageTypes.PostgreSql || storageRoutine.SourceProvider.Type == StorageTypes.MySql || storageRoutine.TargetProvider.Type == StorageTypes.MySql) && (name == "CompareViews" || name == "CompareClrTypesAsBinary"))
			{
				return false;
			}
			return true;
		}

		public virtual bool IsVisible(object context, IOptionGroup group, string name)
		{
			// These companion settings are edited only through the dialogs of their toggles, so
			// they are hidden from the grid.
			if (name == "RoundFloatTypesUpTo" || name == "MappingColumnsMask" || name == "IncludeObjectsMask" || name == "ExcludeObjectsMask" || name == "ToleranceIntervalValue")
			{
				return false;
			}
			return true;
		}

		public virtual bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			// Every change is accepted and no other option is queued for refresh.
			return true;
		}

		public virtual bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			// The value is written directly; optionsToRefresh is never filled.
			group.SetValue(name, value);
			return true;
		}

		/// <summary>
		/// Returns true only when a dialog is confirmed. Cancel breaks out of the switch to the
		/// final false and leaves the group untouched, and unknown names also return false.
		/// </summary>
		public virtual bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			bool flag;
			switch (name)
			{
				case "RoundFloatTypes":
				{
					int num = group.GetValue<int>("RoundFloatTypesUpTo");
					using (CustomValueEditor customValueEditor = new CustomValueEditor(num, CompareSR.DataComparisonOption_RoundFloatTypesUpTo))
					{
						// Zero is allowed, values are capped at 53, and 0, 2, 3 and 5 are offered
						// as presets, with the current value preselected.
						customValueEditor.AllowZeroValue = true;
						customValueEditor.MaxValue = 53;
						customValueEditor.SetEditorItems(new string[] { "0", "2", "3", "5" });
						customValueEditor.SetCurrentItem(num.ToString());
						if (customValueEditor.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
						{
							break;
						}
						// Confirming a precision also switches rounding on, so picking a value
						// always enables the option.
						group.SetValue("RoundFloatTypes", true);
						group.SetValue("RoundFloatTypesUpTo", customValueEditor.Result);
						flag = true;
						return flag;
					}
				}
				case "IgnoreColumnsByMask":
				{
					string value1 = group.GetValue<string>("MappingColumnsMask");
					string defaultValue = group.GetDefaultValue<string>("MappingColumnsMask");
					bool value2 = group.GetValue<bool>("MappingColumnsMaskUseRegexp");
					// The dialog is seeded with the current mask, the group's default mask and the
					// current regex flag.
					using (ShowMaskForm showMaskForm = new ShowMaskForm(value1, CompareSR.DataComparisonOption_ColumnsMask, defaultValue, value2))
					{
						if (showMaskForm.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
						{
							break;
						}
						// On OK the toggle is switched on, and both the mask and the regex flag
						// are stored.
						group.SetValue("IgnoreColumnsByMask", true);
						group.SetValue("MappingColumnsMask", showMaskForm.Mask);
						group.SetValue("MappingColumnsMaskUseRegexp", showMaskForm.UseRegularExpression);
						flag = true;
						return flag;
					}
				}
				case "IncludeObjectsByMask":
				{
					string str = group.GetValue<string>("IncludeObjectsMask");
					string defaultValue1 = group.GetDefaultValue<string>("IncludeObjectsMask");
					bool flag1 = group.GetValue<bool>("IncludeObjectsMaskUseRegexp");
					using (ShowMaskForm showMaskForm1 = new ShowMaskForm(str, CompareSR.DataComparisonOption_IncludeObjectsMask, defaultValue1, flag1))
					{
						if (showMaskForm1.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
						{
							break;
						}
						group.SetValue("IncludeObjectsByMask", true);
						group.SetValue("IncludeObjectsMask", showMaskForm1.Mask);
						group.SetValue("IncludeObjectsMaskUseRegexp", showMaskForm1.UseRegularExpression);
						flag = true;
						return flag;
					}
				}
				case "ExcludeObjectsByMask":
				{
					string str1 = group.GetValue<string>("ExcludeObjectsMask");
					string defaultValue2 = group.GetDefaultValue<string>("ExcludeObjectsMask");
					bool flag2 = group.GetValue<bool>("ExcludeObjectsMaskUseRegexp");
					using (ShowMaskForm showMaskForm2 = new ShowMaskForm(str1, CompareSR.DataComparisonOption_ExcludeObjectsMask, defaultValue2, flag2))
					{
						if (showMaskForm2.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
						{
							break;
						}
						group.SetValue("ExcludeObjectsByMask", true);
						group.SetValue("ExcludeObjectsMask", showMaskForm2.Mask);
						group.SetValue("ExcludeObjectsMaskUseRegexp", showMaskForm2.UseRegularExpression);
						flag = true;
						return flag;
					}
				}
				case "ToleranceInterval":
				{
					decimal num1 = group.GetValue<decimal>("ToleranceIntervalValue");
					// The editor takes the tolerance as a string, and its Result is later cast
					// back to string for parsing.
					using (CustomValueEditor customValueEditor1 = new CustomValueEditor(num1.ToString(), CompareSR.DataComparisonOption_ToleranceIntervalValue))
					{
						customValueEditor1.AllowZeroValue = true;
						if (customValueEditor1.ShowDialog(ServiceManager.Windows.DialogOwner) != DialogResult.OK)
						{
							break;
						}
						decimal num2 = 0M;
						// If TryParse fails, num2 ends as 0, so unparsable text still enables the
						// option, with a tolerance of 0. Math.Abs turns an entry of -0.5 into 0.5.
						decimal.TryParse((string)customValueEditor1.Result, out num2);
						group.SetValue("ToleranceInterval", true);
						group.SetValue("ToleranceIntervalValue", Math.Abs(num2));
						flag = true;
						return flag;
					}
				}
			}
			return false;
		}
	}
}
