using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;

namespace dp
{
	internal class ActivationDialog : Form
	{
		private readonly dq.ActivationModel model;

		private readonly Label statusLabel;

		public ActivationDialog(dq.ActivationModel model)
		{
			this.model = model;
			Text = model.Product.GetString(ProductInfoString.ProductName);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(420, 140);
			statusLabel = new Label { Location = new Point(12, 12), Size = new Size(396, 48), Text = model.StatusText };
			Label hardwareLabel = new Label { Location = new Point(12, 64), Size = new Size(396, 24), Text = model.HardwareId };
			Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(333, 105), Size = new Size(75, 23) };
			Controls.Add(statusLabel);
			Controls.Add(hardwareLabel);
			Controls.Add(closeButton);
			CancelButton = closeButton;
			model.PropertyChanged += OnModelPropertyChanged;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				model.PropertyChanged -= OnModelPropertyChanged;
			}
			base.Dispose(disposing);
		}

		private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "StatusText")
			{
				statusLabel.Text = model.StatusText;
			}
		}
	}
}
