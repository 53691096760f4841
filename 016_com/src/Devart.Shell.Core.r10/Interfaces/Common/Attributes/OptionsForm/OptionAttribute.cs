/*
 * Base for option page categories, applicable several times to one class: an Id fixed at
 * construction, an optional Parent and an Order, with text from the inherited resource properties.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	public class OptionPageCategoryAttribute : StringResourceAttribute{
		public OptionPageCategoryAttribute(String id) {
			this.Id = id;
		}

		public String Id { get; private set; }

		public String Parent { get; set; }

		public Int32 Order { get; set; }
	}
}
