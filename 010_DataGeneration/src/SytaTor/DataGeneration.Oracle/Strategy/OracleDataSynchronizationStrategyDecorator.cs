/*
 * Decorates an Oracle data synchronization strategy and changes only delete statements, appending
 * a semicolon. "DELETE FROM T" becomes "DELETE FROM T;". Everything else is left to the base
 * decorator.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.Compare;

namespace yrJN
{
    class OracleDataSynchronizationStrategyDecorator : DataSynchronizationStrategyDecorator
    {
        public OracleDataSynchronizationStrategyDecorator(IDataSynchronizationStrategy dataSynchronizationStrategy, IEnumerable<DgTable> tables, IDmlGenerator dmlGenerator)
            : base(dataSynchronizationStrategy, tables, dmlGenerator)
        {
        }

        protected override string ProcessDeleteStatement(string statement)
        {
            return string.Format("{0};", statement);
        }
    }
}
