using System;
using System.ComponentModel;

namespace Devart.Shell
{
	public interface IWindow
	{
		string Caption { get; set; }

		bool Visible { get; }

		event EventHandler Closed;

		event CancelEventHandler Closing;

		void Show();

		void ShowNoActivate();

		bool Close();
	}
}
