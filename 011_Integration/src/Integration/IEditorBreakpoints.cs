using System;

namespace Devart.SytaTor.Integration
{
	public interface IEditorBreakpoints : IDisposable
	{
	}
}
