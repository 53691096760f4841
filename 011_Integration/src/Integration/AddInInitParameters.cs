using Devart.Shell;
using Devart.Shell.Studio;
using EnvDTE80;

namespace Devart.SytaTor.Integration
{
	public class AddInInitParameters : StudioInitParameters
	{
		public AddInInitParameters(IProductInfo productInfo, DTE2 dte)
			: base(productInfo)
		{
			DTE = dte;
		}

		public DTE2 DTE { get; }
	}
}
