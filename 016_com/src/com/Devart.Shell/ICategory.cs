namespace Devart.Shell
{
	public interface ICategory
	{
		string Name { get; }
	}
}
