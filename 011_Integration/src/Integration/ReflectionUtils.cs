using System;
using System.Reflection;

namespace Devart.SytaTor.Integration
{
	static class ReflectionUtils
	{
		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Get<T>(object instance, string name)
		{
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (property != null)
					return (T)property.GetValue(instance, null);
				FieldInfo field = type.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (field != null)
					return (T)field.GetValue(instance);
			}
			throw new MissingMemberException(instance.GetType().FullName, name);
		}

		public static void AddEventHandler(object instance, string eventName, Delegate handler)
		{
			EventInfo info = instance.GetType().GetEvent(eventName, Members);
			if (info == null)
				throw new MissingMemberException(instance.GetType().FullName, eventName);
			info.AddEventHandler(instance, handler);
		}
	}
}
