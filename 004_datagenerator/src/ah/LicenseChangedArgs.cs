using System;

namespace ah
{
	internal class LicenseChangedArgs : EventArgs
	{
	}
}
