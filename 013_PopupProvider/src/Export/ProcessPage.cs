/*
 * Shows the running-job page of an export or import wizard: a progress label whose text depends on
 * which wizard hosts the page and, when a given COM class is registered on the machine, an ActiveX
 * animation that fills the panel. The constructor creates the animation only if the registry
 * lookup succeeds and records this in fAnimeOk. LoadStateInternal loads a native library and sends
 * the control two custom messages to start it, and SaveState sends a third message. Any exception
 * while creating or starting the animation is caught and dropped, so the page still shows the
 * label.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using Devart.SytaTor.Oracle;

namespace Devart.SytaTor.Wizards.Export
{
	/// <summary>
	/// Summary description for ProcessPage.
	/// </summary>
	public class ProcessPage : Devart.Shell.Wizards.WizardPage
	{
		#region Private Members

		private Container components;
		private DevExpress.XtraEditors.PanelControl panel1;
		private Devart.SytaTor.SchemaTools.Oracle.AnimationAxHost axAnime;
		private DevExpress.XtraEditors.LabelControl lbProgress;
		/// <summary>
		/// True only once the animation host has been created and added to the panel; it guards
		/// both message-sending methods, so they never touch axAnime while it is null.
		/// </summary>
		private bool fAnimeOk;
		private bool _utilityExport = true;
		private System.Resources.ResourceManager resources;

		#endregion

		#region Constructor, Destructor
		public ProcessPage(Devart.Shell.IWizard wizard) : base(wizard)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			try
			{
				// Only whether the key exists matters, so it is closed right away; if it is
				// missing, no animation is created and fAnimeOk stays false.
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Classes\\CLSID\\{B09DE715-87C1-11D1-8BE3-0000F8754DA1}");
				if (key != null)
				{
					key.Close();

					axAnime = new Devart.SytaTor.SchemaTools.Oracle.AnimationAxHost();

					((System.ComponentModel.ISupportInitialize)(this.axAnime)).BeginInit();
					this.SuspendLayout();

					this.axAnime.Dock = System.Windows.Forms.DockStyle.Fill;
					this.axAnime.Enabled = true;
					this.axAnime.Name = "axAnime";
					// The saved control state is read through the resource manager created in
					// InitializeComponent, so InitializeComponent has to run before this block.
					this.axAnime.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAnime.OcxState")));
					this.axAnime.Size = new System.Drawing.Size(500, 270);
					this.axAnime.TabIndex = 2;

					panel1.Controls.AddRange(new Control[] { this.axAnime });
					this.ResumeLayout();

					((System.ComponentModel.ISupportInitialize)(this.axAnime)).EndInit();

					// Set last, so an exception anywhere above leaves the flag false and the later
					// message calls are skipped.
					fAnimeOk = true;
				}
			}
			catch (Exception)
			{
			}

			// This is an exact name match; every other wizard name gets the import message.
			_utilityExport = wizard.Name == "UtilityExportWizard";

			if (_utilityExport)
			{
				lbProgress.Text = Devart.SytaTor.Oracle.OracleSR.UtilityExport_ProgressMessage;
			}
			else
			{
				lbProgress.Text = Devart.SytaTor.Oracle.OracleSR.ImportWizard_ImportingData;
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (axAnime != null) axAnime.Visible = false;
				if (components != null) components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		protected override void LoadStateInternal(bool reload)
		{
			base.LoadStateInternal(reload);

			// Without the animation control there is no window to send messages to.
			if (!fAnimeOk)
				return;

			IntPtr hLib = IntPtr.Zero;
			try
			{
				hLib = Devart.Common.UnsafeNativeMethods.LoadLibraryExA(Constants.AnimeDLL, IntPtr.Zero, 0);
				if (hLib == IntPtr.Zero)
					throw new Exception(String.Format(OracleSR.AnimeLoadError, Constants.AnimeDLL));

				// The library handle goes to the control as a message argument together with the
				// constant 161; a zero reply from either message raises an exception that the
				// catch below discards.
				if (Devart.Common.UnsafeNativeMethods.SendMessage((IntPtr)axAnime.hWnd, Devart.Common.UnsafeNativeMethods.WM_USER + 100, (uint)hLib.ToInt32(), (uint)161) == 0)
					throw new Exception(OracleSR.AnimeSendError);

				if (Devart.Common.UnsafeNativeMethods.SendMessage((IntPtr)axAnime.hWnd, Devart.Common.UnsafeNativeMethods.WM_USER + 101, (uint)0xFFFFFFFF, (uint)0xFFFF0000) == 0)
					throw new Exception(OracleSR.AnimeSendError);
			}
			catch (Exception)
			{
			}
		}

		public override void SaveState()
		{
			base.SaveState();

			if (fAnimeOk)
			{
				// Sent only when the animation exists; the reply is not checked.
				Devart.Common.UnsafeNativeMethods.SendMessage((IntPtr)axAnime.hWnd, Devart.Common.UnsafeNativeMethods.WM_USER + 102, 0, 0);
			}
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.resources = new System.Resources.ResourceManager(typeof(ProcessPage));
			this.lbProgress = new DevExpress.XtraEditors.LabelControl();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lbProgress
																			 });
			// 
			// lbProgress
			// 
			this.lbProgress.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
			this.lbProgress.Location = new System.Drawing.Point(32, 32);
			this.lbProgress.BackColor = System.Drawing.Color.Transparent;
			this.lbProgress.Name = "lbProgress";
			this.lbProgress.TabIndex = 0;
			// 
			// ProcessPage
			// 
			this.Location = new System.Drawing.Point(0, 72);
			this.Name = "ProcessPage";
			this.Size = new System.Drawing.Size(500, 270);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1
																	  });
			this.ResumeLayout(false);

		}
		#endregion
	}
}
