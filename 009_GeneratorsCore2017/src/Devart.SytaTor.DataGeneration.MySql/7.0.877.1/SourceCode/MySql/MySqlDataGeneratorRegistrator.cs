/*
 * Supplies the MySQL-specific parts of the base registrator: the provider name "MySql", and a data
 * type name that gains a "U" prefix when the column type helper reports the type as unsigned.
 */
using DataGeneration.Support;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql
{
    public class MySqlDataGeneratorRegistrator : DgRegistrator
    {
        private readonly ColumnTypeHelper _columnHelper;

        public MySqlDataGeneratorRegistrator(Devart.Shell.IIocContainer container)
            : base(container)
        {
            _columnHelper = (ColumnTypeHelper) container.Resolve<IDgColumnTypeHelper>();
        }

        protected override string ProviderName
        {
            get { return "MySql"; }
        }

        protected override string GetDataTypeName(DgColumnType columnType)
        {
            // Example: an unsigned INT yields "UINT", and a signed INT stays "INT".
            return !_columnHelper.IsUnsigned(columnType) ? columnType.Name : "U" + columnType.Name;
        }
    }
}
