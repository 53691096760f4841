/*
 * Registers the "generatedata" command-line provider, gated by the "DataGeneratorCmd" feature and
 * bound to the Oracle provider id, which reports its operation description from a console string
 * resource.
 */
namespace DataGeneratorCommandLine
{
    using Devart.SytaTor;
    using Devart.SytaTor.DataGeneration.ConsoleMode;
    using Devart.Shell;
    using Devart.Shell.UI;
    using System.Runtime.CompilerServices;

    [CommandLineProvider("generatedata", Feature="DataGeneratorCmd")]
    internal class OracleDataGeneratorCommand : CommandLineProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OracleDataGeneratorCommand() : base(Constants.OracleProviderId)
        {
        }

        public override string OperationDescription
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                ConsoleSR.CommandLineProvider_DataGenerationOperationDescription;
        }
    }
}
