using System;

namespace Devart.Shell
{
	public interface IEditorSource
	{
		event EventHandler Parsed;
	}
}
