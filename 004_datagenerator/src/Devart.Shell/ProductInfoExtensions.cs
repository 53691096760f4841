using System;

namespace Devart.Shell
{
	public static class ProductInfoExtensions
	{
		public static bool IsX86(this IProductInfo productInfo)
		{
			return !Environment.Is64BitProcess;
		}
	}
}
