/*
 * UI sequence step flags, declared out of bit order; Execute and ExecuteUtility both equal
 * Progress (8).
 */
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
		Restartable = 1024,
		Connect = 1,
		Skip = 2,
		ExecutionScreen = 16,
		SummaryScreen = 32,
		End = 128,
		AdditionalVisual = 256,
		UtilityFile = 512,
		Disabled = 2048,
		Execute = Progress,
		ExecuteUtility = Progress
	}
}
