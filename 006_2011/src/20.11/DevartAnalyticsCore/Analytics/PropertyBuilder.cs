/*
 * Merges the public properties of any number of objects, usually anonymous ones, into one
 * name-to-value dictionary for an analytics event.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Devart.AnalyticsCore.Internals
{
	internal sealed class PropertyBuilder
	{
		public static Dictionary<string, object> CreateFrom(params object[] objects)
		{
			var collector = new PropertyBuilder();
			foreach (var o in objects)
				collector.AddProperties(o);
			return collector.ToDictionary();
		}

		private readonly List<object> _objects = new List<object>();
		
		public PropertyBuilder AddProperties(object properties)
		{
			// Null is skipped, so callers may pass optional property objects directly.
			if (properties != null)
				_objects.Add(properties);
			return this;
		}

		public Dictionary<string, object> ToDictionary()
		{
			Dictionary<string, object> dictionary = new Dictionary<string, object>();
			foreach (var properties in _objects)
			{
				this.GetProperties(dictionary, properties);
			}
			return dictionary;
		}

		private void GetProperties(Dictionary<string, object> dictionary, object properties)
		{
			foreach (PropertyDescriptor propertyDescriptor in TypeDescriptor.GetProperties(properties))
				dictionary.Add(propertyDescriptor.Name, propertyDescriptor.GetValue(properties));
		}
	}
}
