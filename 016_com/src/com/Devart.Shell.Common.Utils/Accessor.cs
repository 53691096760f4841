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

		public static T Invoke<T>(object instance, string methodName, params object[] args)
		{
			return (T)InvokeMethod(instance, methodName, args);
		}

		public static void InvokeVoid(object instance, string methodName, params object[] args)
		{
			InvokeMethod(instance, methodName, args);
		}

		private static object InvokeMethod(object instance, string methodName, object[] args)
		{
			if (instance == null)
				throw new ArgumentNullException("instance");
			for (Type type = instance.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name == methodName && method.GetParameters().Length == args.Length)
						return method.Invoke(instance, args);
				}
			}
			throw new MissingMethodException(instance.GetType().FullName, methodName);
		}

		public static void AddEventHandler(object instance, string eventName, EventHandler handler)
		{
			EventInfo info = FindEvent(instance, eventName);
			info.AddEventHandler(instance, Delegate.CreateDelegate(info.EventHandlerType, handler.Target, handler.Method));
		}

		public static void RemoveEventHandler(object instance, string eventName, EventHandler handler)
		{
			EventInfo info = FindEvent(instance, eventName);
			info.RemoveEventHandler(instance, Delegate.CreateDelegate(info.EventHandlerType, handler.Target, handler.Method));
		}

		private static EventInfo FindEvent(object instance, string eventName)
		{
			EventInfo info = instance.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
				throw new MissingMemberException(instance.GetType().FullName, eventName);
			return info;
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
