namespace Devart.Shell
{
	public interface ICategory
	{
		System.Guid Id { get; }

		string Name { get; }
	}
}
