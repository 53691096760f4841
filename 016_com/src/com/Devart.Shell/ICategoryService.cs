using System;
using System.Runtime.InteropServices;

namespace Devart.Shell
{
	[Guid("3B0E7F0C-6A52-4E0B-9C37-2E1D5B8A4F61")]
	public interface ICategoryService : IService
	{
		ICategory GetCategory(Guid categoryId);

		ICategoryImageProvider GetCategoryImageProviderByCategory(Guid categoryId);
	}
}
