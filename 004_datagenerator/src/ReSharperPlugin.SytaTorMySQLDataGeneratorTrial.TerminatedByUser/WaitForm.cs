/*
 * Builds a small fixed tool window that stays on top, opens centered on screen and holds only a
 * progress bar docked to fill it, preset to 65.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Resources;
using ogPAksep82HK5YnJOju;

namespace ProgressUi
{
	internal class ProgressForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		public System.Windows.Forms.ProgressBar progressBar1;

		public ProgressForm()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ProgressForm));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Dock = DockStyle.Fill;

			this.progressBar1.Location = new System.Drawing.Point(0, 0);
			this.progressBar1.Name = ResourceStringLookup.Dn2jV6t8SZ(40218);
			this.progressBar1.Size = new System.Drawing.Size(123, 10);
			this.progressBar1.TabIndex = 0;
			this.progressBar1.Value = 65;
			// 
			// ProgressForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(123, 10);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStringLookup.Dn2jV6t8SZ(40246))));
			this.Name = ResourceStringLookup.Dn2jV6t8SZ(40270);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = ResourceStringLookup.Dn2jV6t8SZ(40296);
			this.TopMost = true;

			this.ResumeLayout(false);
		}
	}
}
