using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Trial;

namespace dq
{
	internal class ActivationModel : ViewModelBase
	{
		private readonly g.ActivationManager manager;

		private string statusText;

		public ActivationModel(IProductInfo product, g.ActivationManager manager)
		{
			Product = product;
			this.manager = manager;
			statusText = GetStatusText();
		}

		public IProductInfo Product { get; private set; }

		public string HardwareId
		{
			get { return ProductLicense.HardwareId; }
		}

		public string StatusText
		{
			get { return statusText; }
		}

		public Task bhn()
		{
			manager.aqy(Product);
			statusText = GetStatusText();
			OnPropertyChanged("StatusText");
			return Task.FromResult(true);
		}

		private static string GetStatusText()
		{
			ILicenseOwner owner = ProductLicense.Owner;
			if (ProductLicense.Licensed && owner != null)
			{
				return (owner.FirstName + " " + owner.LastName).Trim() + " <" + owner.Email + ">";
			}
			return ProductLicense.EvaluationText;
		}
	}
}
