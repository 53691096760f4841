using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;

namespace Devart.Shell {
	/// <summary>
	/// Static string value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class, Inherited = true)]
	public class StringResourceAttribute : Attribute {
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="StringResourceAttribute"/> class.
		/// </summary>
		/// <param name="classType">Class, where resource is declared.</param>
		/// <param name="resourceName">Name of resource.</param>
		public StringResourceAttribute(Type classType, string resourceName) {
			this.Resource = classType;
			this.Name = resourceName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StringResourceAttribute"/> class.
		/// </summary>
		/// <param name="classType">Class, where resource is declared.</param>
		/// <param name="resourceName">Name of resource.</param>
		/// <param name="arguments">Format arguments for string resource.</param>
		public StringResourceAttribute(Type classType, string resourceName, params object[] arguments)
			: this(classType, resourceName) {
			this.Arguments = arguments;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StringResourceAttribute"/> class.
		/// </summary>
		public StringResourceAttribute() {
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the resource.
		/// </summary>
		public Type Resource { get; set; }

		/// <summary>
		/// Gets or sets the name of resource.
		/// </summary>
		public string Name { get; set; }

		public object[] Arguments { get; set; }
		#endregion

		#region Public Methods
		/// <summary>
		/// Gets a value of string.
		/// </summary>
		/// <returns>String value.</returns>
		public string GetValue() {
			if (this.Arguments == null)
				return GetValue(this.Resource, this.Name);
			else
				return String.Format(GetValue(this.Resource, this.Name), this.Arguments);
		}

		/// <summary>
		/// Gets a value of string.
		/// </summary>
		/// <param name="classType">Type name of class that contains a resource. It should not derive from PropertyKey.</param>
		/// <param name="resourceName">Name of a resource in the class.</param>
		/// <returns>Value of string that is read from a resource class.</returns>
		public static string GetValue(string classType, string resourceName) {
			return StringResourceAttribute.GetValue(Type.GetType(classType), resourceName);
		}

		/// <summary>
		/// Gets a value of string.
		/// </summary>
		/// <param name="classType">Type of class that contains a resource.</param>
		/// <param name="resourceName">Name of a resource in the class.</param>
		/// <returns>String value.</returns>
		public static string GetValue(Type classType, string resourceName) {
			string value = null;
			PropertyInfo property = classType.GetProperty(resourceName,
				BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty);
			if (property != null)
				value = property.GetValue(null, null) as string;
			else {
				ResourceManager manager = null;
				CultureInfo culture = null;

				MemberInfo[] members = classType.FindMembers(MemberTypes.Property,
					BindingFlags.Public | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.GetProperty,
					null, null);

				for (int i = 0; i < members.Length; i++) {
					property = members[i] as PropertyInfo;
					if (property != null && property.PropertyType == typeof(ResourceManager)) {
						manager = property.GetValue(null, null) as ResourceManager;
						break;
					}
				}

				if (manager == null)
					return value;

				for (int i = 0; i < members.Length; i++) {
					property = members[i] as PropertyInfo;
					if (property != null && property.PropertyType == typeof(CultureInfo)) {
						culture = property.GetValue(null, null) as CultureInfo;
						break;
					}
				}

				value = manager.GetString(resourceName, culture);
			}
			return value;
		}
		#endregion
	}
}
