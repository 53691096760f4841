using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Devart.Shell
{
	public class CompositePresentationEvent<TPayload>
	{
		private readonly List<Subscription> subscriptions = new List<Subscription>();

		public void Subscribe(Action<TPayload> action)
		{
			Subscribe(action, ThreadOption.PublisherThread, false, null);
		}

		public void Subscribe(Action<TPayload> action, bool keepSubscriberReferenceAlive)
		{
			Subscribe(action, ThreadOption.PublisherThread, keepSubscriberReferenceAlive, null);
		}

		public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
		{
			Subscribe(action, threadOption, false, null);
		}

		public void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
		{
			Subscribe(action, threadOption, keepSubscriberReferenceAlive, null);
		}

		public virtual void Subscribe(Action<TPayload> action, ThreadOption threadOption, bool keepSubscriberReferenceAlive, Predicate<TPayload> filter)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}
			Subscription subscription = new Subscription(action, filter, threadOption, keepSubscriberReferenceAlive);
			lock (subscriptions)
			{
				subscriptions.Add(subscription);
			}
		}

		public virtual void Unsubscribe(Action<TPayload> action)
		{
			if (action == null)
			{
				return;
			}
			lock (subscriptions)
			{
				for (int i = 0; i < subscriptions.Count; i++)
				{
					Subscription subscription = subscriptions[i];
					if (subscription.Matches(action))
					{
						subscriptions.RemoveAt(i);
						return;
					}
				}
			}
		}

		public virtual void Publish(TPayload payload)
		{
			List<Subscription> active = new List<Subscription>();
			lock (subscriptions)
			{
				for (int i = subscriptions.Count - 1; i >= 0; i--)
				{
					if (subscriptions[i].IsAlive)
					{
						active.Add(subscriptions[i]);
					}
					else
					{
						subscriptions.RemoveAt(i);
					}
				}
			}
			for (int i = active.Count - 1; i >= 0; i--)
			{
				active[i].Deliver(payload);
			}
		}

		private sealed class DelegateReference
		{
			private readonly Delegate strongDelegate;
			private readonly WeakReference weakTarget;
			private readonly MethodInfo method;
			private readonly Type delegateType;

			public DelegateReference(Delegate target, bool keepReferenceAlive)
			{
				method = target.Method;
				delegateType = target.GetType();
				if (keepReferenceAlive || target.Target == null || target.GetInvocationList().Length > 1
					|| Attribute.IsDefined(target.Target.GetType(), typeof(CompilerGeneratedAttribute)))
				{
					strongDelegate = target;
				}
				else
				{
					weakTarget = new WeakReference(target.Target);
				}
			}

			public bool IsAlive
			{
				get { return strongDelegate != null || weakTarget.IsAlive; }
			}

			public Delegate Target
			{
				get
				{
					if (strongDelegate != null)
					{
						return strongDelegate;
					}
					object target = weakTarget.Target;
					if (target == null)
					{
						return null;
					}
					return Delegate.CreateDelegate(delegateType, target, method);
				}
			}

			public bool Matches(Delegate other)
			{
				if (strongDelegate != null)
				{
					return strongDelegate.Equals(other);
				}
				return method.Equals(other.Method) && ReferenceEquals(weakTarget.Target, other.Target);
			}
		}

		private sealed class Subscription
		{
			private readonly DelegateReference action;
			private readonly DelegateReference filter;
			private readonly ThreadOption threadOption;
			private readonly SynchronizationContext context;

			public Subscription(Action<TPayload> action, Predicate<TPayload> filter, ThreadOption threadOption, bool keepSubscriberReferenceAlive)
			{
				this.action = new DelegateReference(action, keepSubscriberReferenceAlive);
				if (filter != null)
				{
					this.filter = new DelegateReference(filter, keepSubscriberReferenceAlive);
				}
				this.threadOption = threadOption;
				if (threadOption == ThreadOption.UIThread)
				{
					context = SynchronizationContext.Current;
				}
			}

			public bool IsAlive
			{
				get { return action.IsAlive && (filter == null || filter.IsAlive); }
			}

			public bool Matches(Action<TPayload> other)
			{
				return action.Matches(other);
			}

			public void Deliver(TPayload payload)
			{
				Action<TPayload> handler = (Action<TPayload>)action.Target;
				if (handler == null)
				{
					return;
				}
				if (filter != null)
				{
					Predicate<TPayload> predicate = (Predicate<TPayload>)filter.Target;
					if (predicate == null || !predicate(payload))
					{
						return;
					}
				}
				switch (threadOption)
				{
					case ThreadOption.UIThread:
						DeliverOnUIThread(handler, payload);
						break;
					case ThreadOption.BackgroundThread:
						ThreadPool.QueueUserWorkItem(state => handler(payload));
						break;
					default:
						handler(payload);
						break;
				}
			}

			private void DeliverOnUIThread(Action<TPayload> handler, TPayload payload)
			{
				IDispatcher dispatcher = ServiceManager.SyncInvoke;
				if (dispatcher != null && !dispatcher.IsDisposed)
				{
					dispatcher.InvokeIfRequired(() => handler(payload), false);
				}
				else if (context != null && context != SynchronizationContext.Current)
				{
					context.Post(state => handler(payload), null);
				}
				else
				{
					handler(payload);
				}
			}
		}
	}
}
