using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Skins;


using Microsoft.Win32;

using Devart.Common;

using Devart.Shell.Common;
using Devart.Shell.Common.Utils;

using Devart.Shell.UI;
using Devart.Shell.UI.XtraBars;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// </summary>
	public class SizeableDialog : XtraForm
	{
		/// <summary>
		/// </summary>
		protected float scaleX = 1;
		/// <summary>
		/// </summary>
		protected float scaleY = 1;
		private LayoutInfo layoutInfo;
		/// <summary>
		/// </summary>
		protected bool useRegistrySaving = false;
		private bool helpHandling;
		/// <summary>
		/// </summary>
		protected bool hasParentWindow;
		/// <summary>
		/// </summary>
		protected bool registerAsModal = true;

		private bool isIgnoreNextActivate;

		private bool isIgnoreNextUnminimize;
		private bool isIgnoreNextMinimize;
		private NativeMethods.WINDOWPLACEMENT windowPlacement;

		private bool isRegistryWindowInfoLoaded;
		private bool isIgnoreSettingCenterLocation;

		private readonly Container _components;
		readonly DBarManager barManager;
		string helpKeyword = String.Empty;

		private bool _needCenterOnStart;

		/// <summary>
		/// </summary>
		public SizeableDialog()
		{
			_components = new Container();
			barManager = new DBarManager(Components);
			((ISupportInitialize)BarManager).BeginInit();
			BarManager.Form = this;
			((ISupportInitialize)BarManager).EndInit();

			FormBorderStyle = FormBorderStyle.Sizable;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ShowIcon = false;
			FormBorderEffect = SkinManager.AllowFormSkins ? DevExpress.XtraEditors.FormBorderEffect.Shadow : DevExpress.XtraEditors.FormBorderEffect.Default;
			Font = VisualStyleConstants.FontUI;

			isIgnoreSettingCenterLocation = false;
			NeedCenterOnStart = false;
		}

		#region Scale
		/// <summary>
		/// Gets current DPI scale factor.
		/// </summary>
		public SizeF ScaleFactor
		{
			get { return IsHandleCreated ? ScaleDPI.ScaleFactor : ScaleUtils.ScaleFactor; }
		}

		/// <summary>
		/// </summary>
		protected virtual bool SuppressCustomScaleProcessing { get { return false; } }
		#endregion

		/// <summary>
		/// </summary>
		protected LayoutInfo LayoutInfo
		{
			get { return layoutInfo; }
			set
			{
				if (layoutInfo != value)
				{
					layoutInfo = value;
					if (layoutInfo != LayoutInfo.None)
						useRegistrySaving = true;
				}
			}
		}

		/// <summary>
		/// </summary>
		protected Container Components
		{
			get { return _components; }
		}
		/// <summary>
		/// </summary>
		protected DBarManager BarManager
		{
			get { return barManager; }
		}

		#region Help
		/// <summary>
		/// Specifies a help keyword for the form.
		/// </summary>
		protected virtual string HelpKeyword
		{
			get { return helpKeyword; }
			set { helpKeyword = value; }
		}
		#endregion

		/// <summary>
		/// </summary>
		protected virtual string RegistryBranch
		{
			get { return Name; }
		}

		/// <summary>
		/// </summary>
		protected bool NeedCenterOnStart
		{
			get { return _needCenterOnStart; }
			set { _needCenterOnStart = value; }
		}

		/// <summary>
		/// </summary>
		protected virtual void AdjustControls()
		{
		}

		bool controlsInitialized;
		/// <summary>
		/// </summary>
		protected virtual void InitScaleMode()
		{
			if (controlsInitialized)
				return;
			SuspendLayout();
			try
			{
				AdjustControls();
				if (!hasParentWindow)
					AutoScaleMode = AutoScaleMode.Font;
				AutoScaleDimensions = new SizeF(6, 13);
			}
			finally
			{
				ResumeLayout(false);
				controlsInitialized = true;
			}
		}

		#region Registry support

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		protected virtual void LoadRegistryAdditionalInfo(RegistryKey key)
		{
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="key"></param>
		protected virtual void SaveRegistryAdditionalInfo(RegistryKey key)
		{
		}
		#endregion

		#region Destroy
		/// <summary>
		/// 
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		/// <summary>
		/// </summary>
		protected bool IsRegistryWindowInfoLoaded
		{
			get
			{
				return isRegistryWindowInfoLoaded;
			}
			private set
			{
				isRegistryWindowInfoLoaded = value;
			}
		}

		/// <summary>
		/// </summary>
		protected override void CreateHandle()
		{
			bool visible = Visible;
			if (!DesignMode)
			{
				if (visible)
					Visible = false; // we need to initialize registry settings before first WM_Paint
				if (useRegistrySaving)
				{
					IsRegistryWindowInfoLoaded = RegUtils.LoadRegistryWindowInfo(ServiceManager.Shell.GetRegistryRoot() + @"Dialogs\" + RegistryBranch,
						this, layoutInfo, LoadRegistryAdditionalInfo);
					if (WindowState == FormWindowState.Maximized)
					{
						// we need to make this AFTER the window is created, because otherwise Maximized state will lost on Win2k
						maximizeOnVisible = true;
						WindowState = FormWindowState.Normal;
					}
				}
			}
			base.CreateHandle();
			if (!DesignMode)
			{
				if (!ShowIcon)
				{
					UnsafeNativeMethods.SendMessage(Handle, 128, 0, 0);
					UnsafeNativeMethods.SendMessage(Handle, 128, 1, 0);
				}
				if (visible)
					Visible = true;
			}
		}

		/// <summary>
		/// </summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);

			if (!SuppressCustomScaleProcessing)
				InitScaleMode();
		}

		private bool maximizeOnVisible;

		/// <summary>
		/// 
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible && Focused)
			{
				// form control behaivor is incorrect,
				// nesessary to focus first control with TabIndex = 0,
				// but it is not done, if the form is showing,
				// so it needs to do explicitly
				if (!SelectNextControl(null, true, true, true, true))
					Focus();
			}

			// turn on maximized state after the window is visible for correct maximize animation
			if (maximizeOnVisible)
			{
				WindowState = FormWindowState.Maximized;
				maximizeOnVisible = false;
			}

			// We open a modal dialog, it is not parent and this is current task window, so 
			// we need to assign it a proper place
			// There is no standard way to pick a right place for dialog, use mainWindow rect
			if (NeedCenterOnStart && !isIgnoreSettingCenterLocation && 
				StartPosition == FormStartPosition.CenterParent && Owner == null)
			{
				if (!IsRegistryWindowInfoLoaded || ((layoutInfo & LayoutInfo.LocationSize) == 0))
				{
					// try to place form center at mainwindow center
					Control mainWindow = FromHandle(ServiceManager.MainWindow.Handle);
					if (mainWindow != null)
					{
						Left = mainWindow.Left + (mainWindow.Width - Width) / 2;
						Top = mainWindow.Top + (mainWindow.Height - Height) / 2;
					}
					isIgnoreSettingCenterLocation = true;
				}
			}
		}

		/// <summary>
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			int oldWidth = Width;
			int oldHeight = Height;

			base.ScaleControl(factor, specified);

			scaleX = (factor.Width != 1) ? ((float)Width / (float)oldWidth) : 1;
			scaleY = (factor.Height != 1) ? ((float)Height / (float)oldHeight) : 1;
		}

		/// <summary>
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == (int)WindowMessages.WM_SYSCOMMAND)
			{
				Int32 wParam = m.WParam.ToInt32();

				if (wParam == (int)SizingMenuCommands.SC_CONTEXTHELP)
				{
					// Hook into native W32 messages to cover up for a deficiency of WinForms.
					HelpEventArgs hea = new HelpEventArgs(new Point((int)m.LParam));
					OnHelpRequested(hea);
					if (hea.Handled)
						return;
					// if we aren't handled, fall-through to default behavior
					// we don't return in this case
				}
				else if (wParam == (int)SizingMenuCommands.SC_MINIMIZE)
				{
					IntPtr ownerHandle = UnsafeNativeMethods.GetWindow(Handle, UnsafeNativeMethods.GW_OWNER);
					if (ownerHandle != System.IntPtr.Zero)
					{
						UnsafeNativeMethods.ShowWindow(ownerHandle, (int)ShowWindowCommands.SW_MINIMIZE);
						m.Result = IntPtr.Zero;
						return;
					}
				}
			}

			else if (m.Msg == (int)WindowMessages.WM_ACTIVATEAPP)
			{
				if (isIgnoreNextActivate)
					isIgnoreNextActivate = false;
				else if (isIgnoreNextUnminimize)
				{
					IntPtr ownerHandle = UnsafeNativeMethods.GetWindow(Handle, UnsafeNativeMethods.GW_OWNER);
					if (ownerHandle != System.IntPtr.Zero)
					{
						UnsafeNativeMethods.ShowWindow(ownerHandle, windowPlacement.showCmd);
						UnsafeNativeMethods.SetWindowPlacement(ownerHandle, ref windowPlacement);
					}
					UnsafeNativeMethods.ShowWindow(Handle, (int)ShowWindowCommands.SW_SHOW);
					isIgnoreNextUnminimize = false;
				}
			}

			else if (m.Msg == (int)WindowMessages.WM_SHOWWINDOW)
			{
				if (isIgnoreNextMinimize)
				{
					isIgnoreNextMinimize = false;
					m.Result = IntPtr.Zero;
					return;
				}

				if ((int)m.LParam == (int)ShowWindowOtherStuff.SW_PARENTCLOSING)
				{
					IntPtr ownerHandle = UnsafeNativeMethods.GetWindow(Handle, UnsafeNativeMethods.GW_OWNER);
					if (ownerHandle != System.IntPtr.Zero)
					{
						isIgnoreNextActivate = UnsafeNativeMethods.GetForegroundWindow() == Handle;
						windowPlacement.length = Marshal.SizeOf(typeof(NativeMethods.WINDOWPLACEMENT));
						UnsafeNativeMethods.GetWindowPlacement(ownerHandle, ref windowPlacement);
						isIgnoreNextMinimize = true;
						UnsafeNativeMethods.ShowWindow(Handle, (int)ShowWindowCommands.SW_HIDE);
						isIgnoreNextUnminimize = true;
						m.Result = IntPtr.Zero;
						return;
					}
				}
			}

			else if (m.Msg == (int)WindowMessages.WM_DESTROY)
			{
				if (useRegistrySaving && ServiceManager.IsServiceLoaded<IShell>())
					RegUtils.SaveRegistryWindowInfo(ServiceManager.Shell.GetRegistryRoot() + @"Dialogs\" + RegistryBranch,
						this, layoutInfo, scaleX, scaleY, SaveRegistryAdditionalInfo);
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// </summary>
		protected override void OnHelpRequested(HelpEventArgs e)
		{
			if (e.Handled)
			{
				base.OnHelpRequested(e);
				return;
			}
			if (helpHandling)
				return;
			try
			{
				helpHandling = true;
				e.Handled = MiscUtils.ShowHelpFromF1Keyword(HelpKeyword);
				base.OnHelpRequested(e);
			}
			finally
			{
				helpHandling = false;
			}
		}
		/// <summary>
		/// </summary>
		protected void ShowHelp()
		{
			HelpEventArgs hea = new HelpEventArgs(Cursor.Position);
			OnHelpRequested(hea);
		}
	}
}
