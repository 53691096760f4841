using System;
using System.Reflection;

namespace Devart.Shell.Common.Utils
{
	public static class Accessor
	{
		public static T Get<T>(object instance, string name)
		{
			if (instance == null)
				throw new ArgumentNullException("instance");
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (property != null)
					return (T)property.GetValue(instance, null);
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(instance);
			}
			throw new MissingMemberException(instance.GetType().FullName, name);
		}

		public static void Set(object instance, string fieldName, object value)
		{
			if (instance == null)
				throw new ArgumentNullException("instance");
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (field != null)
				{
					field.SetValue(instance, value);
					return;
				}
			}
			throw new MissingFieldException(instance.GetType().FullName, fieldName);
		}
	}
}
