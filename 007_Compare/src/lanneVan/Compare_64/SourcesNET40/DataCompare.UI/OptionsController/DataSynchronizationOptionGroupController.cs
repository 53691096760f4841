/*
 * Supplies default behaviour for a group of data synchronization options. It gives no custom
 * names, display texts or descriptions, and every option is enabled and visible with no special
 * editor. Values are read from and written to the group directly.
 */
using Devart.Shell;
using System.Collections.Generic;
using System.Data;

namespace Devart.SytaTor.Compare
{
	public class DataSynchronizationOptionGroupController : IOptionGroupController
	{
		public virtual string GetName(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public virtual string GetDisplayText(object context, IOptionGroup group, string name)
		{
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
			return true;
		}

		public virtual bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			return false;
		}

		public virtual object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}

		public virtual object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		/// <summary>
		/// Writes the value to the group and always reports success. It adds nothing to
		/// optionsToRefresh, so no other option is refreshed.
		/// </summary>
		public virtual bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			group.SetValue(name, value);
			return true;
		}

		public virtual bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			return false;
		}

		/// <summary>
		/// Never rejects a change; because the method is virtual, a derived class can override it
		/// to reject a new value.
		/// </summary>
		public virtual bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}
	}
}
