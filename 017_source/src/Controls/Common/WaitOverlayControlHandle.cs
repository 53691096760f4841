/*
 * Shows a ThemedWaitControl over a control after a delay and removes it again. The constructor
 * arms a WinForms timer and hooks the owner's Disposed event. Start either restarts that timer or,
 * for very short delays, shows the overlay at once. The tick builds an OverlayHost that finds or
 * creates the overlay child. Stop cancels a pending timer or hides the shown overlay, then raises
 * Stopped, and disposal of the owner calls Stop.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using QeIB;
namespace Devart.Shell.Controls
{
	public class WaitOverlayControlHandle : IDisposable
	{
		private WaitOverlayControlHandle.OverlayHost host;

		private Timer timer;

		private Control owner;

		private WaitOverlayOptions options;

		internal WaitOverlayControlHandle(Control owner, WaitOverlayOptions options, int delay)
		{
			this.Owner = owner;
			this.Options = options;
			this.Owner.Disposed += new EventHandler(this.OnOwnerDisposed);
			this.timer = new Timer();
			// A WinForms Timer rejects an interval of 0, so a zero delay becomes 1 ms, which Start
			// then treats as show-immediately.
			this.timer.Interval = delay == 0 ? 1 : delay;
			this.timer.Tick += new EventHandler(this.OnTimerTick);
		}

		public void Dispose()
		{
			if (this.timer != null)
			{
				this.timer.Dispose();
				this.timer = null;
			}
			if (this.Owner != null)
			{
				this.Owner.Disposed -= new EventHandler(this.OnOwnerDisposed);
				this.Owner = null;
			}
		}

		internal Control Owner
		{
			get
			{
				return this.owner;
			}
			private set
			{
				this.owner = value;
			}
		}

		private WaitOverlayOptions Options
		{
			get
			{
				return this.options;
			}
			set
			{
				this.options = value;
			}
		}

		internal event EventHandler Stopped;

		internal void Start()
		{
			if (this.timer == null)
			{
				return;
			}
			// Intervals under 10 ms, such as the 1 ms from a zero delay, skip the timer and show
			// the overlay synchronously inside Start.
			if (this.timer.Interval < 10)
			{
				this.OnTimerTick(null, EventArgs.Empty);
				return;
			}
			this.timer.Stop();
			this.timer.Start();
		}

		internal void Stop()
		{
			// A live timer means the overlay was never shown, so disposing the timer is enough;
			// otherwise the host is hidden. Stopped is raised in either case.
			if (this.timer != null || this.host != null)
			{
				if (this.timer != null)
				{
					this.timer.Dispose();
					this.timer = null;
				}
				else
				{
					this.host.Hide();
					this.host.Dispose();
				}
				EventHandler handler = this.Stopped;
				if (handler != null)
				{
					handler(this, EventArgs.Empty);
				}
			}
		}
		
		private void OnTimerTick(object sender, EventArgs e)
		{
			// The timer fires once: it is disposed and nulled before the overlay appears, so later
			// Start calls return early.
			this.timer.Dispose();
			this.timer = null;
			this.host = new WaitOverlayControlHandle.OverlayHost(this.Owner, this.Options);
			this.host.Show();
		}

		private void OnOwnerDisposed(object sender, EventArgs e)
		{
			this.Stop();
		}

		private class OverlayHost : IDisposable
		{
			private ThemedWaitControl overlay;

			private Control owner;

			private WaitOverlayOptions options;
			
			public OverlayHost(Control owner, WaitOverlayOptions options)
			{
				this.Owner = owner;
				this.Options = options;
			}

			public void Show()
			{
				// An existing ThemedWaitControl child of the owner is reused before a new one is
				// created and parented to the owner.
				this.overlay = this.Owner.Controls.OfType<ThemedWaitControl>().FirstOrDefault<ThemedWaitControl>();
				if (this.overlay == null)
				{
					this.overlay = new ThemedWaitControl(this.Owner, this.Options.BackColor);
					this.overlay.Parent = this.Owner;
				}
				this.overlay.Visible = true;
				this.overlay.BringToFront();
			}

			public void Hide()
			{
				if (this.overlay != null)
				{
					this.overlay.Visible = false;
					this.overlay = null;
				}
			}

			public void Dispose()
			{
				this.Hide();
			}

			private Control Owner
			{
				get
				{
					return this.owner;
				}
				set
				{
					this.owner = value;
				}
			}

			private WaitOverlayOptions Options
			{
				get
				{
					return this.options;
				}
				set
				{
					this.options = value;
				}
			}
		}
	}
}
