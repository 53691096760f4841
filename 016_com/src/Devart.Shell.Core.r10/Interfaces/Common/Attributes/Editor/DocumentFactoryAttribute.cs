/*
 * These attributes describe document factory classes. DocumentFactoryAttribute passes
 * IDocumentFactory to the FeatureExportAttribute base and exposes its Id as MEF metadata. The
 * extension and filter attributes can be applied several times to one class, and each carries its
 * own Order.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class DocumentFactoryAttribute : FeatureExportAttribute {
		public DocumentFactoryAttribute(String id) : base(typeof(IDocumentFactory)) {
			Id = id;
		}

		public String Id { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class DocumentFactoryExtensionAttribute : Attribute {
		public DocumentFactoryExtensionAttribute() {
		}
		public String Extension { get; set; }

		public Int32 Order { get; set; }

	}

	/// <summary>
	/// The filter text is read by StringResourceAttribute.GetValue from the inherited Resource and
	/// Name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class DocumentFactoryFilterAttribute : StringResourceAttribute {
		public DocumentFactoryFilterAttribute() {
		}
		public Int32 Order { get; set; }

		public FilterUsages Usage { get; set; }
	}
}
