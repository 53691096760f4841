/*
 * Treats MySqlDateTime and MySqlDecimal as provider-specific types for the inherited cache data
 * source, and no other type.
 */
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using System;


namespace Devart.SytaTor.DataGeneration.MySql {
    public class MySqlCacheDataSource: CacheDataSource {
        public MySqlCacheDataSource() {
        }
        protected override bool IsProviderSpecificType(Type type) {
            return typeof(MySqlDateTime) == type || typeof(MySqlDecimal) == type;
        }
    }
}
