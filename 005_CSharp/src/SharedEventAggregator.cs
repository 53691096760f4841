using System.Runtime.CompilerServices;
using Devart.Shell;

namespace EventAggregation
{
	internal class SharedEventAggregator : IEventAggregator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected SharedEventAggregator()
		{
			this.eventAggregator = new EventAggregator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEventAggregator GetInstance()
		{
			if (SharedEventAggregator.instance == null)
			{
				SharedEventAggregator.instance = new SharedEventAggregator();
			}
			return SharedEventAggregator.instance;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TEvent GetEvent<TEvent>() where TEvent : EventBase, new()
		{
			return this.eventAggregator.GetEvent<TEvent>();
		}

		private EventAggregator eventAggregator;

		private static SharedEventAggregator instance;
	}
}
