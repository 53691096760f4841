using System;
using System.ComponentModel;

namespace Devart.Shell
{
	public interface IDispatcher : ISynchronizeInvoke, IDisposable
	{
		bool IsDisposed
		{
			get;
		}
	}
}
