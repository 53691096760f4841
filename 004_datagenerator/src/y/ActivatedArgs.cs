using System;

namespace y
{
	internal class ActivatedArgs : EventArgs
	{
	}
}
