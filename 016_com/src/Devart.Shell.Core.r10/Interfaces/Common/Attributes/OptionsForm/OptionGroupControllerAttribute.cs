using System;

namespace Devart.Shell {
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class OptionGroupControllerAttribute : Attribute {
		public OptionGroupControllerAttribute(Type controllerType) {
			this.ControllerType = controllerType;
		}

		public Type ControllerType { get; private set; }
	}
}
