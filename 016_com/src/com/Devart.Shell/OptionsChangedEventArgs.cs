using System;

namespace Devart.Shell
{
	public class OptionsChangedEventArgs : EventArgs
	{
		private readonly string optionGroupId;
		private readonly IOptionGroup optionGroup;

		public OptionsChangedEventArgs(string optionGroupId, IOptionGroup optionGroup)
		{
			this.optionGroupId = optionGroupId;
			this.optionGroup = optionGroup;
		}

		public string OptionGroupId
		{
			get { return optionGroupId; }
		}

		public IOptionGroup OptionGroup
		{
			get { return optionGroup; }
		}
	}
}
