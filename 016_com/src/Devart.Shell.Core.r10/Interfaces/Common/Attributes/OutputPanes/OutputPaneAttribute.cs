/*
 * Derives directly from MEF's ExportAttribute, exporting the class under the IOutputPane contract.
 * MetadataAttribute turns Id, CanContainErrors, Image, Order, Resource, Name and ShowTime into
 * export metadata.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;

namespace Devart.Shell {
    [AttributeUsage(AttributeTargets.Class)]
    [MetadataAttribute]
    public class OutputPaneAttribute : ExportAttribute {
        public OutputPaneAttribute() : base(typeof(IOutputPane)) {
        }

        public String Id { get; set; }

        public Boolean CanContainErrors { get; set; }

        public Int32 Image { get; set; }

        public Int32 Order { get; set; }

        public Type Resource { get; set; }

        public String Name { get; set; }

        public Boolean ShowTime { get; set; }
    }
}
