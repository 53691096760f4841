namespace Devart.Shell
{
	public class OptionInfo
	{
		public OptionInfo(string id)
		{
			Id = id;
		}

		public string Id { get; private set; }
	}
}
