/*
 * MySQL cache repository that passes the settings and an optional table list, null by default, to
 * DatabaseCacheRepository.
 */
using System.Collections.Generic;
using System.Data.Common;
using Devart.Data.MySql;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Generators.MySql;

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
    public class MySqlDatabaseCacheRepository : DatabaseCacheRepository
     {
        public MySqlDatabaseCacheRepository(DgSettings dgSettings, List<DgTable> dgTables = null)
            : base(dgSettings, dgTables)
        {
            // dgSettings is assigned again after the base constructor has run.
            this.dgSettings = dgSettings;
        }
     }
}
