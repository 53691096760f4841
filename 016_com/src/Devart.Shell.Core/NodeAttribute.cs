/*
 * An attribute that holds a single Type, set once in the constructor and read back through the
 * Type property.
 */
using System;

namespace Devart.Shell {

	public class NodeControllerAttribute : Attribute {
		public NodeControllerAttribute(Type type) {
			_type = type;
		}

		private readonly Type _type;
		public Type Type => _type;
	}
}
