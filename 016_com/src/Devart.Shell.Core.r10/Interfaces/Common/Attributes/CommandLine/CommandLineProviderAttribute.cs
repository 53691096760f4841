/*
 * Marks a class for export as an ICommandLineProvider through the FeatureExportAttribute base, and
 * gives MEF the command line option name as metadata.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {

	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class CommandLineProviderAttribute : FeatureExportAttribute {
		public CommandLineProviderAttribute(String optionName) : base(typeof(ICommandLineProvider)) {
			Name = optionName;
		}

		/// <summary>
		/// Command line option name
		/// </summary>
		public String Name { get; private set; }
	}
}
