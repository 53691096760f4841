/*
 * Registers a command-line provider under the "generatedata" command for the data-generator
 * feature, bound to the MySQL provider id, with its operation description taken from resources.
 */
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration.ConsoleMode;
using Devart.Shell;

namespace DataGeneration.Support
{
	[CommandLineProvider("generatedata", Feature = "DataGeneratorCmd")]
	internal class DataGeneratorCommandLineProvider : CommandLineProvider
	{
		public DataGeneratorCommandLineProvider()
			: base(Devart.SytaTor.Constants.MySqlProviderId)
		{
		}

		public override string OperationDescription
		{
			get
			{
				return ConsoleSR.CommandLineProvider_DataGenerationOperationDescription;
			}
		}
	}
}
