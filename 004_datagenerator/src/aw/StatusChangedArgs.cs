using System;

namespace aw
{
	internal class StatusChangedArgs : EventArgs
	{
	}
}
