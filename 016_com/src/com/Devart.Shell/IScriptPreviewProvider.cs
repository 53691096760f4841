using System;

namespace Devart.Shell
{
	public interface IScriptPreviewProvider
	{
		string Preview { get; }

		string FullPreviewInfo { get; }

		string PreviewInfo { get; }

		event EventHandler UpdatePreview;
	}
}
