using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("EFF481B7-F833-438F-9035-FCC64E6CC3C2")]
	public interface IVisualStyleService : IService
	{
		VisualStyle Style { get; }

		bool IsDark { get; }

		Color GetColor(SkinColors color);

		event EventHandler StyleChanged;
	}
}
