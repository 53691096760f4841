/*
 * Wizard outcome flags that can combine, e.g. Success | HasWarnings is 33.
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum WizardResultState
	{
		None = 0,
		Success = 1,
		Failure = 2,
		Cancel = 4,
		BackOut = 8,
		HasErrors = 16,
		HasWarnings = 32
	}
}
