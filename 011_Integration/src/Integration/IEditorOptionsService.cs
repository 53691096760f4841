namespace Devart.SytaTor.Integration
{
	public interface IEditorOptionsService
	{
		void SetOption<T>(string optionId, T value);

		T GetOption<T>(string name);
	}
}
