using System;
using System.Reflection;

namespace Devart.SytaTor.Integration
{
	static class ReflectionUtils
	{
		public static T Get<T>(object instance, string name)
		{
			return Devart.Shell.Common.Utils.Accessor.Get<T>(instance, name);
		}

		public static void AddEventHandler(object instance, string eventName, Delegate handler)
		{
			EventInfo info = instance.GetType().GetEvent(eventName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
				throw new MissingMemberException(instance.GetType().FullName, eventName);
			info.AddEventHandler(instance, handler);
		}
	}
}
