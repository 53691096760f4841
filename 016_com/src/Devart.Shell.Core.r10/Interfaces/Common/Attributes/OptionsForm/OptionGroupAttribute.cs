/*
 * Marks a class as an IOptionGroup through the FeatureExportAttribute base, with a Name exposed as
 * MEF metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class OptionGroupAttribute : FeatureExportAttribute {
		public OptionGroupAttribute() : base(typeof(IOptionGroup)) {
		}

		public String Name { get; set; }
	}
}
