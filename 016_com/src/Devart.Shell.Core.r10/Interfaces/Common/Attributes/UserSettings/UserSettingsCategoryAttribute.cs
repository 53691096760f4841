/*
 * Declares a user settings category and can be repeated on a class. It has an Id fixed at
 * construction, an optional Parent, Order and Description, and text resolved through the inherited
 * Resource and Name.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class UserSettingsCategoryAttribute : StringResourceAttribute {
		public UserSettingsCategoryAttribute(String id) : base() {
			Id = id;
		}

		public String Id { get; private set; }

		public String Parent { get; set; }

		public Int32 Order { get; set; }

		public String Description { get; set; }
	}
}
