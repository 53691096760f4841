using System;
using System.ComponentModel.Composition;

namespace Devart.Shell
{
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class FeatureExportAttribute : ExportAttribute
	{
		public FeatureExportAttribute(Type contractType)
			: base(contractType)
		{
		}

		public String Feature { get; set; }
	}
}
