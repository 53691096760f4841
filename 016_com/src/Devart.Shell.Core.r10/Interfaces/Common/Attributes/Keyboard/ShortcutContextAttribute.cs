/*
 * Marks a class as an IShortcutContextComponent through the FeatureExportAttribute base, with MEF
 * metadata for its Id, Name, Resource type and an Inherits string.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class ShortcutContextAttribute : FeatureExportAttribute {
        public ShortcutContextAttribute() : base(typeof(IShortcutContextComponent)) {
        }

        public String Id { get; set; }

        public String Name { get; set; }

        public String Inherits { get; set; }

        /// <summary>
        /// Resource.
        /// </summary>
        public Type Resource { get; set; }
    }
}
