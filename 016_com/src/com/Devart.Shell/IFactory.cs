namespace Devart.Shell
{
	public interface IFactory
	{
		object CreateObject(string name);
	}
}
