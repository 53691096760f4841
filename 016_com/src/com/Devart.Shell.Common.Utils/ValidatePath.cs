/*
 * Bit flags for path validation that are combined with |; CheckExists equals CheckFileExist
 * (0x10), so both name the same bit.
 */
using System;

namespace Devart.Shell.Common.Utils
{
	[Flags]
	public enum ValidatePathOptions
	{
		CreateFolderPrompt = 0x1,
		OverwriteFilePrompt = 0x2,
		EmptyFileNameWarning = 0x4,
		ValidateFolderPath = 0x8,
		CheckFileExist = 0x10,
		SilentValidation = 0x20,
		CheckExists = CheckFileExist,
		MessageOnFailure = 0x40,
		ExistingFile = 0x80,
		FileUnknownExtension = 0x100
	}
}
