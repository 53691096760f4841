namespace Devart.Shell
{
	public interface ICodeEditor : ITextEditor
	{
		IEditorSource EditorSource { get; }
	}
}
