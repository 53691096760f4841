/*
 * Registers the data generation option group for the DataGenerator feature.
 */
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql {
    [OptionGroup(Name = "DataGeneration", Feature = "DataGenerator")]
    internal class MySqlDgOptionGroupcs: DgOptionGroup {
    }
}
