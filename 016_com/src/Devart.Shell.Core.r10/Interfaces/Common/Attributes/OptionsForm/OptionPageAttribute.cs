/*
 * Marks a class as an IOptionPage through the FeatureExportAttribute base; its MEF metadata gives
 * the page Id, Order and Category, a Resource type, a Name and a Description.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class OptionPageAttribute : FeatureExportAttribute {
		public OptionPageAttribute() : base(typeof(IOptionPage)) {
		}

		public String Id { get; set; }

		public Int32 Order { get; set; }

		public String Category { get; set; }

		/// <summary>
		/// Resource.
		/// </summary>
		public Type Resource { get; set; }

		public String Name { get; set; }

		public String Description { get; set; }
	}
}
