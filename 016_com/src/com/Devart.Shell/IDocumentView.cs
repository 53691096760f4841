using System;

namespace Devart.Shell
{
	public interface IDocumentView
	{
		IDocument Document { get; }

		string Name { get; set; }

		string Caption { get; }

		string ToolTip { get; }

		string ShortcutContext { get; }

		int ImageId { get; }

		IDocumentViewControl Control { get; set; }

		bool Visible { get; set; }

		ViewSelectorVisibility ViewSelectorVisibility { get; set; }

		bool ShowInSelector { get; }

		event EventHandler ControlCreated;

		event EventHandler VisibleChanged;
	}
}
