/*
 * Declares the "DataGeneration" option group for the DataGenerator feature. It adds nothing to the
 * base group.
 */
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle
{
    [OptionGroup(Name = "DataGeneration", Feature = "DataGenerator")]
    internal class OracleDgOptionGroup : DgOptionGroup
    {
    }
}
