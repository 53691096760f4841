namespace Devart.Shell
{
	public class CommandInfo
	{
		private readonly ICommand command;
		private readonly int position;
		private readonly CommandBarControlType controlType;

		public CommandInfo(ICommand command, int position, CommandBarControlType controlType)
		{
			this.command = command;
			this.position = position;
			this.controlType = controlType;
		}

		public ICommand Command
		{
			get
			{
				return command;
			}
		}

		public int Position
		{
			get
			{
				return position;
			}
		}

		public CommandBarControlType ControlType
		{
			get
			{
				return controlType;
			}
		}
	}
}
