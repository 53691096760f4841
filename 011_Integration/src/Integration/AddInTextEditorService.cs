using System;
using Devart.Shell;

namespace Devart.SytaTor.Integration
{
	abstract class AddInTextEditorService : ITextEditorService
	{
		private static readonly Guid GuidTextLangSvc = new Guid("{8239BEC4-EE87-11D0-8C98-00C04FC2AB22}");

		public ITextEditor ActiveEditor { get; private set; }

		public object CreateEditor(TextEditorType editorType, IDocumentView view = null)
		{
			ICodeEditor editor = CreateCodeEditor(GetEditorLanguageService(editorType));
			var addInEditor = editor as Dev10AddInEditor;
			if (addInEditor != null)
				addInEditor.DocumentView = view;
			ActiveEditor = editor;
			return editor;
		}

		protected virtual Guid GetEditorLanguageService(TextEditorType editorType)
		{
			return GuidTextLangSvc;
		}

		protected abstract ICodeEditor CreateCodeEditor(Guid langServiceGuid);

		public void Load()
		{
		}

		public void Unload()
		{
			ActiveEditor = null;
		}
	}
}
