/*
 * Declares a class-level MEF metadata attribute that carries no values of its own.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell.Core.Interfaces.Attributes.Mef {
  [AttributeUsage(AttributeTargets.Class)]
  [MetadataAttribute]
  public class ExportPropertyAttribute :Attribute {
    public ExportPropertyAttribute() { }
  }
}
