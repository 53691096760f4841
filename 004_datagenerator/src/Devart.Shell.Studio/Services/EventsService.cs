using System;
using System.Collections.Generic;

namespace Devart.Shell.Studio
{
	public class EventsService : IEventsService
	{
		private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

		public TEvent GetEvent<TEvent>() where TEvent : class, new()
		{
			lock (events)
			{
				object instance;
				if (!events.TryGetValue(typeof(TEvent), out instance))
				{
					instance = new TEvent();
					events.Add(typeof(TEvent), instance);
				}
				return (TEvent)instance;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
			lock (events)
			{
				events.Clear();
			}
		}
	}
}
