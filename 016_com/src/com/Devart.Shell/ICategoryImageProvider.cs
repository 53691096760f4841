using System;
using System.Drawing;

namespace Devart.Shell
{
	public interface ICategoryImageProvider
	{
		Image GetImage(Guid categoryId);

		Image GetImage(ICategory category);
	}
}
