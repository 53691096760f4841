using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal class IntegratedToolWindow : IToolWindow, IVsWindowFrameNotify
	{
		private readonly IVsWindowFrame frame;
		private readonly ToolWindowControlHost hostControl;
		private readonly Type controlType;
		private Control hostedControl;
		private string caption;

		public IntegratedToolWindow(Guid id, object view, IVsWindowFrame frame, ToolWindowControlHost hostControl, Type controlType, bool autoHides)
		{
			Id = id;
			View = view;
			this.frame = frame;
			this.hostControl = hostControl;
			this.controlType = controlType;
			AutoHides = autoHides;
		}

		public Guid Id { get; }

		public object View { get; }

		public bool AutoHides { get; }

		public Image TabPicture { get; private set; }

		public event EventHandler Closed;

		public event CancelEventHandler Closing;

		public event EventHandler Activated;

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				frame.SetProperty((int)__VSFPROPID.VSFPROPID_Caption, value);
			}
		}

		public bool Visible
		{
			get { return frame.IsVisible() == VSConstants.S_OK; }
		}

		public Control HostedControl
		{
			get
			{
				if (hostedControl == null && controlType != null)
				{
					hostedControl = (Control)Activator.CreateInstance(controlType);
					hostedControl.Dock = DockStyle.Fill;
					hostedControl.Parent = hostControl;
				}
				return hostedControl;
			}
		}

		public IHelpContext HelpContext { get; set; }

		public void SetTabPicture(Image image)
		{
			TabPicture = image;
		}

		public void ShowNoActivate()
		{
			frame.ShowNoActivate();
		}

		public void Show()
		{
			frame.Show();
			Activated?.Invoke(this, EventArgs.Empty);
		}

		public bool Close()
		{
			var e = new CancelEventArgs();
			Closing?.Invoke(this, e);
			if (e.Cancel || frame.CloseFrame((uint)__FRAMECLOSE.FRAMECLOSE_NoSave) != VSConstants.S_OK)
				return false;
			Closed?.Invoke(this, EventArgs.Empty);
			return true;
		}

		public int OnShow(int fShow)
		{
			if (fShow == (int)__FRAMESHOW.FRAMESHOW_WinShown || fShow == (int)__FRAMESHOW.FRAMESHOW_TabActivated)
				Activated?.Invoke(this, EventArgs.Empty);
			return VSConstants.S_OK;
		}

		public int OnMove()
		{
			return VSConstants.S_OK;
		}

		public int OnSize()
		{
			return VSConstants.S_OK;
		}

		public int OnDockableChange(int fDockable)
		{
			return VSConstants.S_OK;
		}
	}
}
