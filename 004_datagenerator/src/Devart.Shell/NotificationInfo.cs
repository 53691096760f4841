using System;
using System.Drawing;

namespace Devart.Shell
{
	public class NotificationInfo
	{
		public string Caption { get; set; }

		public string Text { get; set; }

		public Image Image { get; set; }

		public int AutoHideDelay { get; set; }

		public Action<string> ItemClick { get; set; }
	}
}
