/*
 * Marks a class as an IIocModuleRegistration through the FeatureExportAttribute base; it has no
 * metadata properties of its own.
 */
using System;
using System.ComponentModel.Composition;

namespace Devart.Shell {
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class IocRegistrationAttribute : FeatureExportAttribute {
		public IocRegistrationAttribute() : base(typeof(IIocModuleRegistration)) {
		}
	}
}
