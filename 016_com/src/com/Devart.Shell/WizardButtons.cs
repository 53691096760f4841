/*
 * Wizard button flags, one bit each; All and Enabled (0x7F) set all seven bits, and SaveArguments
 * and Aux1 equal SaveAsCommandLine.
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum WizardButtons
	{
		Previous = 0x01,
		Next = 0x02,
		Cancel = 0x04,
		Finish = 0x08,
		SaveTemplate = 0x10,
		ScriptChanges = 0x20,
		SaveAsCommandLine = 0x40,
		All = 0x7F,
		SaveArguments = SaveAsCommandLine,
		Aux1 = SaveAsCommandLine,
		Enabled = All
	}
}
