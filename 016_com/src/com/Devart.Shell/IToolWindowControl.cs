using System;
using System.Drawing;

namespace Devart.Shell
{
	public interface IToolWindowControl
	{
		IToolWindow Window { get; set; }

		Size FloatingSize { get; }

		event EventHandler FloatingSizeChanged;
	}
}
