using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
	public class NotificationService : INotificationService
	{
		public void ShowNotivication(NotificationInfo info)
		{
			Form owner = ServiceManager.MainWindow as Form;
			if (owner != null && owner.InvokeRequired)
			{
				owner.BeginInvoke(new Action(() => ShowNotivication(info)));
				return;
			}
			new NotificationForm(info).Show();
		}

		public void Load()
		{
		}

		public void Unload()
		{
		}
	}

	public class NotificationForm : Form
	{
		private readonly NotificationInfo info;

		private readonly LinkLabel textLabel;

		private readonly Timer hideTimer;

		public NotificationForm(NotificationInfo info)
		{
			this.info = info;
			Text = info.Caption;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			TopMost = true;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(360, 90);
			Rectangle area = Screen.PrimaryScreen.WorkingArea;
			Location = new Point(area.Right - Width - 8, area.Bottom - Height - 8);
			if (info.Image != null)
			{
				Controls.Add(new PictureBox { Image = info.Image, SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Left, Width = 56 });
			}
			textLabel = new LinkLabel { Dock = DockStyle.Fill, Padding = new Padding(8) };
			SetText(info.Text ?? string.Empty);
			textLabel.LinkClicked += (s, e) => RunCommand((string)e.Link.LinkData);
			Controls.Add(textLabel);
			textLabel.BringToFront();
			hideTimer = new Timer { Interval = info.AutoHideDelay > 0 ? info.AutoHideDelay : 20000 };
			hideTimer.Tick += (s, e) => Close();
			hideTimer.Start();
		}

		public string NotificationText
		{
			get { return textLabel.Text; }
		}

		public LinkLabel.LinkCollection Links
		{
			get { return textLabel.Links; }
		}

		public void RunCommand(string command)
		{
			Close();
			info.ItemClick?.Invoke(command);
		}

		private void SetText(string text)
		{
			textLabel.Links.Clear();
			string plain = string.Empty;
			int start = 0;
			foreach (Match link in Regex.Matches(text, "<href=([^>]*)>(.*?)</href>"))
			{
				plain += text.Substring(start, link.Index - start);
				textLabel.Links.Add(plain.Length, link.Groups[2].Length, link.Groups[1].Value);
				plain += link.Groups[2].Value;
				start = link.Index + link.Length;
			}
			textLabel.Text = plain + text.Substring(start);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				hideTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
