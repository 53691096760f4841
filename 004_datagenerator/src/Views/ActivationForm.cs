using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell;
using xDxPa1ffKe1HFR5lDxs;

namespace Views
{
	internal class ActivationForm : Form, IActivationView
	{
		private readonly ActivationViewModel viewModel;

		private readonly TextBox keyBox;

		private readonly Button activateButton;

		private readonly LinkLabel manualLink;

		private readonly Label errorLabel;

		private readonly Label licenseLabel;

		private readonly ManualActivation.ManualActivationControl manualActivation;

		public ActivationForm(ActivationViewModel viewModel, IProductInfo product)
		{
			this.viewModel = viewModel;
			Text = product.GetString(ProductInfoString.ProductName) + " - Product Activation";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(460, 470);
			FlowLayoutPanel layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, Padding = new Padding(12) };
			if (viewModel.GetProductImage() != null)
			{
				layout.Controls.Add(new PictureBox { Image = viewModel.GetProductImage(), SizeMode = PictureBoxSizeMode.AutoSize });
			}
			layout.Controls.Add(new Label { Text = "Activation key:", AutoSize = true });
			keyBox = new TextBox { Width = 420, Text = viewModel.ActivationKey ?? string.Empty };
			keyBox.TextChanged += (s, e) => viewModel.ActivationKey = keyBox.Text;
			layout.Controls.Add(keyBox);
			activateButton = new Button { Text = "&Activate", Width = 100 };
			activateButton.Click += (s, e) => viewModel.GetManualActivateCommand().Execute(null);
			layout.Controls.Add(activateButton);
			errorLabel = new Label { Width = 420, Height = 48, ForeColor = Color.Firebrick };
			layout.Controls.Add(errorLabel);
			manualLink = new LinkLabel { Text = "Activate manually", AutoSize = true };
			manualLink.LinkClicked += (s, e) => viewModel.GetActivateCommand().Execute(null);
			layout.Controls.Add(manualLink);
			licenseLabel = new Label { Width = 420, Height = 36 };
			layout.Controls.Add(licenseLabel);
			manualActivation = new ManualActivation.ManualActivationControl { Width = 420 };
			manualActivation.SetViewModel(viewModel.GetLicenseInfo());
			layout.Controls.Add(manualActivation);
			Button closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
			layout.Controls.Add(closeButton);
			Controls.Add(layout);
			CancelButton = closeButton;
			viewModel.View = this;
			viewModel.PropertyChanged += OnViewModelPropertyChanged;
			UpdateView();
		}

		public ActivationViewModel ViewModel
		{
			get { return viewModel; }
		}

		public string ErrorText
		{
			get { return errorLabel.Visible ? errorLabel.Text : string.Empty; }
		}

		public void aMViVNBEGw()
		{
			UseWaitCursor = true;
			activateButton.Enabled = false;
		}

		public void p2TimMAl2M()
		{
			UseWaitCursor = false;
			UpdateView();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			e.Cancel = viewModel.ConfirmCancelActivation();
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				viewModel.PropertyChanged -= OnViewModelPropertyChanged;
				viewModel.Dispose();
			}
			base.Dispose(disposing);
		}

		private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateView();
		}

		private void UpdateView()
		{
			activateButton.Enabled = viewModel.ActivateEnabled && !UseWaitCursor;
			errorLabel.Text = viewModel.Error;
			errorLabel.Visible = viewModel.ErrorVisible;
			manualLink.Visible = viewModel.CanActivateManually;
			manualActivation.Visible = viewModel.ManualActivationVisible;
			licenseLabel.Visible = viewModel.LicenseInformationVisible;
			licenseLabel.Text = viewModel.LicenseInformationUser + Environment.NewLine + viewModel.LicenseInformationEmail;
		}
	}
}
