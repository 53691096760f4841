using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
	public class MessageService : IMessageService
	{
		private string defaultCaption;

		public string DefaultCaption
		{
			get { return defaultCaption ?? Application.ProductName; }
			set { defaultCaption = value; }
		}

		public bool AskQuestion(IWin32Window owner, string text, params object[] args)
		{
			return Show(owner, Format(text, args), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
		}

		public void ShowError(IWin32Window owner, string text, params object[] args)
		{
			Show(owner, Format(text, args), MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowError(IWin32Window owner, Exception exception)
		{
			if (exception == null)
			{
				throw new ArgumentNullException(nameof(exception));
			}
			Show(owner, exception.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		public void ShowWarning(IWin32Window owner, string text, params object[] args)
		{
			Show(owner, Format(text, args), MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		public void ShowInformation(IWin32Window owner, string text, params object[] args)
		{
			Show(owner, Format(text, args), MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public void ShowMessage(IWin32Window owner, string text, MessageIcon icon)
		{
			Show(owner, text, MessageBoxButtons.OK, ToMessageBoxIcon(icon));
		}

		public int ShowMessage(IWin32Window owner, string text, string caption, string[] buttons, int defaultButton, int cancelButton, MessageIcon icon)
		{
			if (buttons == null || buttons.Length == 0)
			{
				throw new ArgumentException("At least one button is required.", nameof(buttons));
			}
			using (MessageForm form = new MessageForm(text, caption ?? DefaultCaption, buttons, defaultButton, cancelButton, icon))
			{
				IWin32Window dialogOwner = GetOwner(owner);
				form.StartPosition = dialogOwner == null ? FormStartPosition.CenterScreen : FormStartPosition.CenterParent;
				form.ShowDialog(dialogOwner);
				return form.Result;
			}
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}

		private DialogResult Show(IWin32Window owner, string text, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(GetOwner(owner), text, DefaultCaption, buttons, icon);
		}

		private static IWin32Window GetOwner(IWin32Window owner)
		{
			if (owner == null && ServiceManager.WasMainWindowEverCreated)
			{
				owner = ServiceManager.MainWindow;
			}
			return owner == null || owner.Handle == IntPtr.Zero ? null : owner;
		}

		private static string Format(string text, object[] args)
		{
			return args == null || args.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, args);
		}

		private static MessageBoxIcon ToMessageBoxIcon(MessageIcon icon)
		{
			switch (icon)
			{
				case MessageIcon.Error:
					return MessageBoxIcon.Error;
				case MessageIcon.Question:
					return MessageBoxIcon.Question;
				case MessageIcon.Warning:
					return MessageBoxIcon.Warning;
				case MessageIcon.Information:
				case MessageIcon.Success:
					return MessageBoxIcon.Information;
				default:
					return MessageBoxIcon.None;
			}
		}

		private static Icon ToSystemIcon(MessageIcon icon)
		{
			switch (icon)
			{
				case MessageIcon.Error:
					return SystemIcons.Error;
				case MessageIcon.Question:
					return SystemIcons.Question;
				case MessageIcon.Warning:
					return SystemIcons.Warning;
				case MessageIcon.Information:
				case MessageIcon.Success:
					return SystemIcons.Information;
				default:
					return null;
			}
		}

		private sealed class MessageForm : Form
		{
			public MessageForm(string text, string caption, string[] buttons, int defaultButton, int cancelButton, MessageIcon icon)
			{
				Result = cancelButton;
				Text = caption;
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MinimizeBox = false;
				MaximizeBox = false;
				ShowInTaskbar = false;
				AutoSize = true;
				AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Padding = new Padding(12);

				TableLayoutPanel layout = new TableLayoutPanel { AutoSize = true, ColumnCount = 2, RowCount = 2, Dock = DockStyle.Fill };
				Icon systemIcon = ToSystemIcon(icon);
				if (systemIcon != null)
				{
					layout.Controls.Add(new PictureBox { Image = systemIcon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(0, 0, 12, 12) }, 0, 0);
				}
				layout.Controls.Add(new Label { Text = text, AutoSize = true, MaximumSize = new Size(480, 0), Margin = new Padding(0, 0, 0, 12) }, 1, 0);

				FlowLayoutPanel buttonsPanel = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.LeftToRight, Anchor = AnchorStyles.Right, WrapContents = false };
				for (int i = 0; i < buttons.Length; i++)
				{
					Button button = new Button { Text = buttons[i], Tag = i, AutoSize = true, MinimumSize = new Size(75, 23) };
					button.Click += OnButtonClick;
					buttonsPanel.Controls.Add(button);
					if (i == defaultButton)
					{
						AcceptButton = button;
					}
					if (i == cancelButton)
					{
						CancelButton = button;
					}
				}
				layout.Controls.Add(buttonsPanel, 0, 1);
				layout.SetColumnSpan(buttonsPanel, 2);
				Controls.Add(layout);
			}

			public int Result { get; private set; }

			protected override void OnShown(EventArgs e)
			{
				base.OnShown(e);
				Button acceptButton = AcceptButton as Button;
				if (acceptButton != null)
				{
					acceptButton.Focus();
				}
			}

			private void OnButtonClick(object sender, EventArgs e)
			{
				Result = (int)((Button)sender).Tag;
				DialogResult = DialogResult.OK;
			}
		}
	}
}
