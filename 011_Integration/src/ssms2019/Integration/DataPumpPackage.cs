/*
 * Declares seven sealed packages that reuse SqlVsPackage unchanged. They differ only in
 * registration attributes: package GUID, product name and description resources, version, icon,
 * and the UI contexts that trigger background auto-load. All of them allow background loading, as
 * the async base package needs. Because each has its own GUID, each one loads as a separate
 * package, while all of them share the base class's static log and resolver.
 */
using System;
using System.Runtime.InteropServices;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using IServiceProvider = System.IServiceProvider;
using Process = System.Diagnostics.Process;

namespace Devart.SytaTor.Integration
{
	/// <summary>
	/// Auto-loads in the background under two UI contexts; IndexManagerPackage lists the same pair
	/// in the other order, and the other five use only the first.
	/// </summary>
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#150", "#152", "1.9.2.0", IconResourceID = 155)]
	[Guid("8C46DEF6-95D7-4F9A-93D5-98F9FAAC0DA2")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class DataPumpPackage : SqlVsPackage
	{
		public DataPumpPackage()
		{
		}
	}

	[ProvideAutoLoad("{ADFC4E64-0397-11D1-9F4E-00A0C911004F}", PackageAutoLoadFlags.BackgroundLoad)]
	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#160", "#162", "1.14.2.0", IconResourceID = 165)]
	[Guid("0C198767-5D02-4406-A1A2-7BEF2DD520AE")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class IndexManagerPackage : SqlVsPackage
	{
		public IndexManagerPackage()
		{
		}
	}

	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#170", "#172", "4.6.2.0", IconResourceID = 175)]
	[Guid("8B8C870A-0F6B-4FAD-A948-6320A2124BF7")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class DataGenerationPackage : SqlVsPackage
	{
		public DataGenerationPackage()
		{
		}
	}

	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#180", "#182", "5.5.4.0", IconResourceID = 185)]
	[Guid("2886185F-CBCB-483F-B83B-7CA6BCDAEEC3")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class DataComparePackage : SqlVsPackage
	{
		public DataComparePackage()
		{
		}
	}

	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#190", "#192", "5.5.3.0", IconResourceID = 195)]
	[Guid("3F52149C-3BC8-451F-A515-01BF6A812079")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class SchemaComparePackage : SqlVsPackage
	{
		public SchemaComparePackage()
		{
		}
	}

	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#210", "#212", "1.8.2.0", IconResourceID = 215)]
	[Guid("F23F5914-6795-4CAA-A9A4-BD9E405B0DCB")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class DocumenterPackage : SqlVsPackage
	{
		public DocumenterPackage()
		{
		}
	}

	[ProvideAutoLoad("E80EF1CB-6D64-4609-8FAA-FEACFD3BC89F", PackageAutoLoadFlags.BackgroundLoad)]
	[InstalledProductRegistration("#200", "#202", "1.6.2.0", IconResourceID = 205)]
	[Guid("EC5E6241-A072-4554-96F2-06BFBA70310F")]
	[PackageRegistration(UseManagedResourcesOnly = true, AllowsBackgroundLoading = true)]
	public sealed class MonitorPackage : SqlVsPackage
	{
		public MonitorPackage()
		{
		}
	}
}
