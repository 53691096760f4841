using System;

namespace Devart.Shell
{
	[Flags]
	public enum UISequenceSteps
	{
		None = 0,
		BeforeExecute = 4,
		Progress = 8,
		Finish = 64,
		Restartable = 1024
	}
}
