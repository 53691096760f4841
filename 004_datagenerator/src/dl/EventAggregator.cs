using System;
using System.Collections.Generic;

namespace dl
{
	internal class EventAggregator
	{
		private static readonly EventAggregator instance = new EventAggregator();

		private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

		public static EventAggregator GetInstance()
		{
			return instance;
		}

		public TEvent GetEvent<TEvent>() where TEvent : class, new()
		{
			lock (events)
			{
				object result;
				if (!events.TryGetValue(typeof(TEvent), out result))
				{
					result = new TEvent();
					events.Add(typeof(TEvent), result);
				}
				return (TEvent)result;
			}
		}
	}
}
