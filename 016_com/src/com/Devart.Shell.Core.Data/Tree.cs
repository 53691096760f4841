/*
 * Depth of a child query: Single, the zero default, or Infinite.
 */
using System;

namespace Devart.Shell.Core.Data
{
	public enum Depth
	{
		Single,
		Infinite
	}
}
