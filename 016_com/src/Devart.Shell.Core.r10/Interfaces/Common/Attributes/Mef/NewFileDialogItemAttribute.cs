/*
 * Holds data for a new-file dialog item, and a class may carry several. It derives from
 * StringResourceAttribute rather than an export attribute, so its string is read through the
 * inherited Resource and Name; the other properties are plain strings plus an Order.
 */
using System;
using System.Windows;

namespace Devart.Shell {
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public class NewFileDialogItemAttribute:StringResourceAttribute {
		public NewFileDialogItemAttribute() : base() {
		}
	
		public String Feature { get; set; }
		public Int32 Order { get; set; }
		public String Category { get; set; }
		public String Description {get;set;}
		public String IconLarge { get; set; }
		public String IconSmall { get; set; }
		public String InitialView { get; set; }
		public String NamePattern { get; set; }
		public Type NamePatternResource { get; set; }
		public String ExtensionPattern { get; set; }	
	}
}
