namespace Devart.Shell
{
	public interface IProject
	{
	}
}
