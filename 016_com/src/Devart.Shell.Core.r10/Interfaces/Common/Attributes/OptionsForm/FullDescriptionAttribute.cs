using System;

namespace Devart.Shell {
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
	public class FullDescriptionAttribute : StringResourceAttribute {
		public FullDescriptionAttribute(Type classType, string resourceName)
			: base(classType, resourceName) {
		}
	}
}
