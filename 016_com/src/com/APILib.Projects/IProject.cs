namespace APILib.Projects
{
	public interface IProject
	{
	}
}
