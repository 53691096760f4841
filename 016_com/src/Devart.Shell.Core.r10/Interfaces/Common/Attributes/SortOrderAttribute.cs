using System;

namespace Devart.Shell {
	/// <summary>
	/// Sets a sort order for a property.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public class SortOrderAttribute : Attribute {
		/// <summary>
		/// Initializes a new instance of the <see cref="SortOrderAttribute"/> class.
		/// </summary>
		/// <param name="order">Sort order.</param>
		public SortOrderAttribute(Int32 order) {
			this.order = order;
		}

		#region Properties
		/// <summary>
		/// Gets the sort order.
		/// </summary>
		public Int32 Order {
			get { return this.order; }
		}
		#endregion

		#region Fields
		private Int32 order;
		#endregion
	}
}
