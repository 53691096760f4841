/*
 * The low byte (OptionMask, 255) holds the save mode, and BehaviorMask (0x7FFFFF00) holds the
 * behavior flags above it. For example, ForcePrompt | ShowItemList is 259, and 259 & OptionMask
 * gives 3.
 */
using System;

namespace Devart.Shell
{
	[Flags]
	public enum SaveOptions
	{
		Prompt = 0,
		NoSave = 1,
		ForceSave = 2,
		ForcePrompt = 3,
		ShowItemList = 256,
		NoCancelButton = 512,
		OptionMask = 255,
		BehaviorMask = 2147483392
	}
}
