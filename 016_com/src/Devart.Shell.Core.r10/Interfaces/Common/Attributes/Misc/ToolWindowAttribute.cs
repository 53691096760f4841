using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Devart.Shell {
    /// <summary>
    /// Exports tool window Containing Control
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class ToolWindowAttribute : FeatureExportAttribute {
        public ToolWindowAttribute() : base(typeof(IToolWindowControl)) {
        }

        /// <summary>
        /// ToolWindow unique identifier
        /// </summary>
        public String Id { get; set; }

        /// <summary>
        /// Image identifier
        /// </summary>
        public Int32 ImageId { get;set; }

        /// <summary>
        /// Resource that contains string for title and automation name
        /// </summary>
        public Type Resource { get; set; }

        /// <summary>
        /// String name in StringResourceTable for title and automation name
        /// </summary>
        public String Name { get; set; }

    }
}
