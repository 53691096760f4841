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

		public static void AddEventHandler(object instance, string eventName, EventHandler handler)
		{
			Accessor.AddEventHandler(instance, eventName, handler);
		}
	}
}
