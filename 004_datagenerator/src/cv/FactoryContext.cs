using Devart.Shell;

namespace cv
{
	internal class FactoryContext
	{
		public FactoryContext(IProductInfo product)
		{
			Product = product;
		}

		public IProductInfo Product { get; private set; }
	}
}
