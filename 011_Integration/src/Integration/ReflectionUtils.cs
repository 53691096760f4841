using System;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration
{
	static class ReflectionUtils
	{
		public static T Get<T>(object instance, string name)
		{
			return Accessor.Get<T>(instance, name);
		}

		public static T Invoke<T>(object instance, string methodName, params object[] args)
		{
			return Accessor.Invoke<T>(instance, methodName, args);
		}

		public static object CreateInstance(Type type, params object[] args)
		{
			return Activator.CreateInstance(type, args);
		}

		public static void AddEventHandler(object instance, string eventName, EventHandler handler)
		{
			Accessor.AddEventHandler(instance, eventName, handler);
		}
	}
}
