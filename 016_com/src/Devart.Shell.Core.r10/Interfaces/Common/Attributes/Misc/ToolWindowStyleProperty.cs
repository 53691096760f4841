using System.ComponentModel.Composition;
using System.Windows;

namespace Devart.Shell {
    /// <summary>
    /// Exports value for ToolWindowStyle property
    /// </summary>
    public class ToolWindowStyleAttribute : Devart.Shell.Core.Interfaces.Attributes.Mef.ExportPropertyAttribute {
		public ToolWindowStyle Style { get; set; }
	}
}
