using System;

namespace Devart.Shell
{
	public interface ICategoryProvider
	{
		ICategory GetCategory(Guid categoryId);
	}
}
