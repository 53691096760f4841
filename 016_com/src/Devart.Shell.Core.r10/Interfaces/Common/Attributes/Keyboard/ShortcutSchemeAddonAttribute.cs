/*
 * Marks a class as an IShortcutSchemeComponent; Id holds the parent scheme passed in, or "Default"
 * when the constructor argument is omitted.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class ShortcutSchemeAddonAttribute : FeatureExportAttribute {
		public ShortcutSchemeAddonAttribute(string parentScheme = "Default") : base(typeof(IShortcutSchemeComponent)) {
            Id = parentScheme;
        }

        public String Id { get; private set; }
	}
}
