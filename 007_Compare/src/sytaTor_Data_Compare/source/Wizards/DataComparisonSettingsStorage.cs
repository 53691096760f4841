/*
 * Keeps a snapshot of a data comparison's providers, object mapping and options so they can be
 * reused later.
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	public class DataComparisonSettingsStorage
	{
		public DatabaseMetadataProvider SourceProvider { get; set; }

		public DatabaseMetadataProvider TargetProvider { get; set; }

		public IOptionGroup Options { get; set; }

		public IComparisonObjectMapper ObjectMapper { get; set; }

		public void StoreSettings(IIocContainer container, DataComparison dataComparison)
		{
			// The as-casts leave a provider null when that side is not a DatabaseMetadataProvider.
			SourceProvider = (dataComparison.SourceProvider as DatabaseMetadataProvider);
			TargetProvider = (dataComparison.TargetProvider as DatabaseMetadataProvider);
			// A fresh mapper comes from the container and receives a copy, so later edits to the
			// comparison's mapper do not reach it.
			ObjectMapper = container.Resolve<DataComparisonObjectMapper>();
			dataComparison.Mapper.CopyTo(ObjectMapper);
			// Options is not assigned here: the group must be set beforehand to receive the copy.
			dataComparison.Options.CopyTo(Options);
		}
	}
}
