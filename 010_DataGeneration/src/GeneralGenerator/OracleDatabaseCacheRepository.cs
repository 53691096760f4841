/*
 * Builds the repository's cache column groups for a table solely from its unique indexes, one
 * group per index with at least one column.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DbObjects.Oracle;

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
	public class OracleDatabaseCacheRepository : DatabaseCacheRepository
	{

		public OracleDatabaseCacheRepository(DgSettings dgSettings, List<DgTable> dgTables = null)
			: base(dgSettings, dgTables)
		{
			this.dgSettings = dgSettings;
		}

		protected override List<CacheColumnsGroup> GetCacheColumnsGroups(DgTable dgTable)
		{
			var groups = new List<CacheColumnsGroup>();

			GetColumnsGroupsFromIndices(dgTable, groups);
			return groups;
		}

		private void GetColumnsGroupsFromIndices(DgTable dgTable, List<CacheColumnsGroup> groups)
		{
			foreach (OracleIndex index in dgTable.Indexes)
			{
				if (index.Unique && index.Columns.Count > 0)
				{
					var groupColumns = new List<DgColumn>();
					for (int i = 0; i < index.Columns.Count; i++)
					{
						// Index columns are matched to table columns by name; names with no match
						// are skipped, so a group can hold fewer columns than its index, even
						// none.
						DgColumn column = dgTable.Columns.FirstOrDefault(t => t.Name == index.Columns[i].Name);
						if (column != null)
						{
							groupColumns.Add(column);
						}
					}
					groups.Add(new CacheColumnsGroup(groupColumns));
				}
			}
		}

	}
}
