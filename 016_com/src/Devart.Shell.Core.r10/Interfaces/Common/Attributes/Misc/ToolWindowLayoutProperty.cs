using System.ComponentModel.Composition;

namespace Devart.Shell {
    /// <summary>
    /// Exports value for ToolWindowLayout property
    /// </summary>
    public class ToolWindowLayoutAttribute : Devart.Shell.Core.Interfaces.Attributes.Mef.ExportPropertyAttribute {
        /// <summary>
        /// Docklayout tailsafe restorin visibilty for tool window. Default true.
        /// </summary>
        public bool RestoreVisibility {
            get { return this.restoreVisibility; }
            set { this.restoreVisibility = value; }
        }

        /// <summary>
        /// Tool Window Pinned
        /// </summary>
        public bool Pinned { get; set; }

        private bool restoreVisibility = true;
	}
}
