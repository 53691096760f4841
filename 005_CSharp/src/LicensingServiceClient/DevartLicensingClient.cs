using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading.Tasks;
using Devart.LicensingService;
using DeactivationRequests;
using LicenseStatusRequests;
using ProductLicenseRequests;
using ProductLicenses;

namespace LicensingServiceClient
{
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class DevartLicensingClient : ClientBase<DevartLicensing>, DevartLicensing
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DevartLicensingClient()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DevartLicensingClient(ServiceEndpoint endpoint) : base(endpoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LisenseStatus GetProductLicenseStatus(LicenseStatusRequest request)
		{
			return base.Channel.GetProductLicenseStatus(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<LisenseStatus> GetProductLicenseStatusAsync(LicenseStatusRequest request)
		{
			return base.Channel.GetProductLicenseStatusAsync(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductLicense GetProductLicense(string organization, string email, string key, string license, Version productVersion)
		{
			return base.Channel.GetProductLicense(organization, email, key, license, productVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<ProductLicense> GetProductLicenseAsync(string organization, string email, string key, string license, Version productVersion)
		{
			return base.Channel.GetProductLicenseAsync(organization, email, key, license, productVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductLicense GetProductLicenseByRequest(ProductLicenseRequest request)
		{
			return base.Channel.GetProductLicenseByRequest(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<ProductLicense> GetProductLicenseByRequestAsync(ProductLicenseRequest request)
		{
			return base.Channel.GetProductLicenseByRequestAsync(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DeactivateProductLicense(DeactivationRequest request)
		{
			base.Channel.DeactivateProductLicense(request);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task DeactivateProductLicenseAsync(DeactivationRequest request)
		{
			return base.Channel.DeactivateProductLicenseAsync(request);
		}
	}
}
