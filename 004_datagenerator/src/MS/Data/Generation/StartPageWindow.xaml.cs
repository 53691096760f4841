/*
 * Hosts the WPF start page control inside a Windows Forms tool window, through an ElementHost
 * docked to fill it. The shell's tool-window contract is met with fixed answers: the window can
 * always close and has no floating size, help keyword, window object or UI contexts. On disposal,
 * the start page view model's resources are released before the designer components are disposed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using ComparePage;
using Devart.SytaTor;
using Devart.Shell;
using Devart.Shell.Controls;
using Start;

namespace StartPage
{
	[ToolWindow(Id = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93", Resource = typeof(StudioSR), Name = "StartPageCaption", ImageId = 23)]
	[ToolWindowLayout(Pinned = true, RestoreVisibility = false)]
	internal class StartPageToolWindow : ScalableControl, IToolWindowControl, IUIContextProvider
	{
		private StartPageViewModel startPageViewModel;
		private ComparePageViewModel comparePageViewModel;
		private IContainer components;
		private global::System.Windows.Forms.Integration.ElementHost host;
		private global::Devart.SytaTor.StartPage.StartPageControl startPageControl;

		internal StartPageToolWindow()
		{
			InitializeComponent();
			host.Child = startPageControl;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Released and then set to null, so a second Dispose call does not release it
				// again.
				if (startPageViewModel != null)
				{
					startPageViewModel.ReleaseResources();
					startPageViewModel = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		public void RaiseContentChanged()
		{
			if (ContentChanged != null)
			{
				ContentChanged(this, EventArgs.Empty);
			}
		}

        #region IToolWindowControl Members

        public event EventHandler ContentChanged;
		public Size FloatingSize
		{
			get { return Size.Empty; }
		}
		public event EventHandler FloatingSizeChanged;
		public void Deactivate()
		{
		}
		public bool CanClose()
		{
			return true;
		}

		public string GetHelpKeyword()
		{
			return string.Empty;
		}

        /// <summary>
        /// The setter discards the value, so the getter always returns null.
        /// </summary>
        public IToolWindow Window
        {
            get { return null; }
            set { }
        }

        #endregion

        void OnFloatingSizeChanged()
		{
			if (FloatingSizeChanged != null)
			{
				FloatingSizeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Reading host.Handle creates the ElementHost's window handle if it does not exist yet.
		/// The base selection is skipped only when the handle is still zero.
		/// </summary>
		protected override void Select(bool isPerformAction, bool isForce)
		{
			if (host.Handle != IntPtr.Zero)
			{
				base.Select(isPerformAction, isForce);
			}
		}

        public IEnumerable<string> Contexts
        {
            get
            {
                return Enumerable.Empty<string>();
            }
        }

        /// <summary>
        /// The host fills the control. An 800 by 600 minimum scroll size is set, but AutoScroll
        /// stays off.
        /// </summary>
        private void InitializeComponent()
        {
            this.host = new global::System.Windows.Forms.Integration.ElementHost();
            this.startPageControl = new global::Devart.SytaTor.StartPage.StartPageControl();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.host.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.host.Location = new global::System.Drawing.Point(0, 0);
            this.host.Name = "elementHost";
            this.host.Size = new global::System.Drawing.Size(796, 530);
            this.host.TabIndex = 0;
            this.host.Child = this.startPageControl;
            // 
            // StartPageToolWindowControl
            // 
            this.AutoScroll = false;
            this.AutoScrollMinSize = new global::System.Drawing.Size(800, 600);
            this.Controls.Add(this.host);
            this.Name = "StartPageToolWindowControl";
            this.Size = new global::System.Drawing.Size(796, 530);
            this.ResumeLayout(false);
        }
    }
}
