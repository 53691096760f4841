using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Integration.Interfaces;
using Microsoft.VisualStudio.Shell.Interop;

namespace Devart.SytaTor.Integration.Interop
{
	class SsmsWindowFrameView : IWindowFrameView
	{
		private readonly IVsWindowFrame frame;
		private readonly IDocument document;

		public SsmsWindowFrameView(IVsWindowFrame frame, IDocument document)
		{
			this.frame = frame;
			this.document = document;
		}

		public Task SetConnectionAsync(string connectionString, string database)
		{
			frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocView, out object view);
			ReflectionUtils.Invoke<object>(view, "SetConnection", connectionString, database);
			return Task.CompletedTask;
		}
	}
}
