using Devart.Shell;

namespace Devart.SytaTor.Integration
{
	internal abstract class Dev10AddInEditor
	{
		public IDocumentView DocumentView { get; set; }

		public abstract T GetTextBuffer<T>() where T : class;
	}
}
