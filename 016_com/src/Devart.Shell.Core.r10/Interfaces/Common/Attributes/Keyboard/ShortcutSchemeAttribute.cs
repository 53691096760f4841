/*
 * Marks a class as an IShortcutSchemeComponent, the same type that scheme add-ons use, with MEF
 * metadata for the Id fixed at construction, plus Order, Name and Resource.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class ShortcutSchemeAttribute : FeatureExportAttribute {
		public ShortcutSchemeAttribute(string id) : base(typeof(IShortcutSchemeComponent)) {
            Id = id;
        }

        public String Id { get; private set; }

        public Int32 Order { get; set; }

        public String Name { get; set; }

        public Type Resource { get; set; }
	}
}
