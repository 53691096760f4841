namespace Devart.Shell
{
	public class ExitCodeInfo
	{
		public ExitCodeInfo(int code, string description)
		{
			Code = code;
			Description = description;
		}

		public int Code { get; private set; }

		public string Description { get; private set; }
	}
}
