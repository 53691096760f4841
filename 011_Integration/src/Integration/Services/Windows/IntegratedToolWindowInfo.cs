using System;

namespace Devart.SytaTor.Integration.Services.Windows
{
	internal class IntegratedToolWindowInfo
	{
		public Guid Id { get; set; }

		public string Caption { get; set; }

		public Type ControlType { get; set; }

		public int ImageId { get; set; } = -1;

		public bool AutoHides { get; set; }

		public IntegratedToolWindow Window { get; set; }
	}
}
