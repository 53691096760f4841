using System;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Integration
{
	static class ReflectionExtensions
	{
		public static T Get<T>(this object instance, string name)
		{
			return Accessor.Get<T>(instance, name);
		}

		public static void Set(this object instance, string name, object value)
		{
			Accessor.Set(instance, name, value);
		}

		public static void AddEventHandler(this object instance, string eventName, EventHandler handler)
		{
			Accessor.AddEventHandler(instance, eventName, handler);
		}

		public static void RemoveEventHandler(this object instance, string eventName, EventHandler handler)
		{
			Accessor.RemoveEventHandler(instance, eventName, handler);
		}

		public static void TryDispose(this object instance)
		{
			DisposableExtensions.TryDispose(instance);
		}
	}
}
