/*
 * Declares a user settings option and can be repeated on a class. The Option string is fixed at
 * construction, while Category, Description, Order and ObsoleteOptions are optional; its text
 * comes from the inherited resource properties.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class UserSettingsOptionAttribute : StringResourceAttribute {
		public UserSettingsOptionAttribute(String option) : base() {
			Option = option;
		}

		public String Description { get; set; }

		public String Option { get; private set; }

		public String Category { get; set; }

		public String ObsoleteOptions {
			get; set;
		}

		public Int32 Order { get; set; }
	}
}
