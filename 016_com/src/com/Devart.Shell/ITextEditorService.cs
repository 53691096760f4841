using System.Runtime.InteropServices;
using Devart.Shell.Common;

namespace Devart.Shell
{
	[Guid("3C92458C-D420-4516-8ED0-ED2A8900E4D9")]
	public interface ITextEditorService : IService
	{
		ITextEditor ActiveEditor { get; }

		object CreateEditor(TextEditorType editorType, IDocumentView view = null);
	}
}
