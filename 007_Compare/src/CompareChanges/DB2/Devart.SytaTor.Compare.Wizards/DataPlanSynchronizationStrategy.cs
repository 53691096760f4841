/*
 * Builds a readable action plan for data synchronization and executes nothing. The base strategy
 * calls each override, and each one appends either a new group or a text row to ActionPlan. Each
 * entry is a tuple of a group caption, an image index resolved through ServiceManager.Images, and
 * the rows under that group. Every group-creating path increments currentIndex before adding, so
 * AddRow always writes into the most recent group. ActionPlan must be assigned before any step
 * runs. Constraint and key counts come from DatabaseSynchronizationHelper and CompareUtils, and
 * TargetDependencies feeds the foreign-key count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Devart.SytaTor;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// Data synchronization strategy that fills the action plan with the synchronization steps.
	/// </summary>
	public class DataPlanSynchronizationStrategy : DataSynchronizationStrategy
	{
		/// <summary>
		/// Caption of the latest group, overwritten each time a group is added and used only to
		/// build that group's tuple.
		/// </summary>
		private string _group;
		private IList<Tuple<string, int, IList<string>>> _actionPlan;
        /// <summary>
        /// Starts at -1 so the first increment yields 0, the position of the first tuple added. The
        /// two stay aligned only when ActionPlan is empty when planning begins.
        /// </summary>
        private int currentIndex = -1;
		/// <summary>
		/// Read only by ProcessForeignKeys, which passes it to CompareUtils to count foreign keys
		/// that touch the processed tables.
		/// </summary>
		private IDictionary<IDbObject, IList<DependencyInfo>> targetDependencies;
        private DatabaseSynchronizationHelper _databaseSynchronizationHelper;

        public DataPlanSynchronizationStrategy(IIocContainer container)
            : base(container)
		{
		}

        /// <summary>
        /// Gets or sets target database dependencies.
        /// </summary>
        public IDictionary<IDbObject, IList<DependencyInfo>> TargetDependencies
        {
            get { return this.targetDependencies; }
            set { this.targetDependencies = value; }
        }

        /// <summary>
        /// Gets or sets action plan collection.
        /// </summary>
        public IList<Tuple<string, int, IList<string>>> ActionPlan
        {
            // The getter is private, so outside code can hand in a list to be filled but cannot
            // read it back through this property. Whoever supplies the list reads the plan from it
            // afterwards.
            private get { return this._actionPlan; }
            set { this._actionPlan = value; }
        }

        /// <summary>
        /// Gets value that shows whether sytem resolved differences shluld be shown.
        /// </summary>
        public override bool Silent
		{
			get
			{
                // Always true for plan building, whatever the options say.
                return true;
			}
        }

        /// <summary>
        /// Gets database synchronization helper object from IOC container.
        /// </summary>
        protected DatabaseSynchronizationHelper SynchronizationHelper
        {
            get
            {
                // Resolved lazily on first access and then reused. ExcludeComments and
                // ExecuteAsSingleTransaction are copied at that moment, so later changes to
                // Options do not reach the helper. The unboxing casts need both options to hold
                // bool values.
                if (this._databaseSynchronizationHelper == null)
                {
                    this._databaseSynchronizationHelper = Container.Resolve<DatabaseSynchronizationHelper>();
                    this._databaseSynchronizationHelper.ExcludeComments = (bool) Options.GetValue("ExcludeComments");
                    this._databaseSynchronizationHelper.ExecuteAsSingleTransaction = (bool) Options.GetValue("ExecuteAsSingleTransaction");
                }

                return this._databaseSynchronizationHelper;
            }
        }

        /// <summary>
        /// Adds the custom script group executed before synchronization.
        /// </summary>
        public override void ExecuteBeforeSynchronization()
		{
            // The custom-script group is added only when the option's flags include the Data bit.
            // If the option is absent, the enum's default value is tested instead.
            if ((SytaTorUtils.GetOptionValue<ExecuteCustomScriptType>(this.Options, "ExecuteCustomScriptTypeBefore", default(ExecuteCustomScriptType)) & ExecuteCustomScriptType.Data) != 0)
                this.AddGroup(CompareSR.DataPlanSyncScriptsToExecuteBefore, CompareSR.DataPlanSyncExecuteCustomScript,
                    829);
		}

        /// <summary>
        /// Adds the custom script group executed after synchronization.
        /// </summary>
        public override void ExecuteAfterSynchronization()
		{
            if ((SytaTorUtils.GetOptionValue<ExecuteCustomScriptType>(this.Options, "ExecuteCustomScriptTypeAfter", default(ExecuteCustomScriptType)) & ExecuteCustomScriptType.Data) != 0)
                this.AddGroup(CompareSR.DataPlanSyncScriptsToExecuteAfter, CompareSR.DataPlanSyncExecuteCustomScript, 829);
		}

        /// <summary>
        /// Additional steps.
        /// </summary>
        public override void ProcessCustomAction(StatementType statementType)
        {
            // Statement types other than these three add nothing to the plan.
            switch (statementType)
            {
                case StatementType.Backup:
                    this.AddGroup(string.Format(CultureInfo.CurrentCulture, CompareSR.BackupAction, this.TargetSchema), string.Format(CultureInfo.CurrentCulture, CompareSR.BackupTo, Options.GetValue("BackupPathName"), Options.GetValue("BackupPathName")), 1820);
					break;

                case StatementType.StartTransaction:
		            this.AddGroup(CompareSR.StartTransaction, CompareSR.StartTransactionDescription, 805);
		            break;

                case StatementType.CommitTransaction:
		            this.AddGroup(CompareSR.CommitTransaction, CompareSR.CommitTransactionDescription, 806);
                    break;
            }
        }

        /// <summary>
        /// Creates a group in the action plan.
        /// </summary>
        protected override void PreProcessObject(string targetNameWithSchema, DataComparisonObject processingObject)
        {
            // Incremented before the Add below so currentIndex equals the new tuple's position.
            // The insert, delete and update rows that follow then land in this object's group.
            this.currentIndex++;

            this._group = string.Format(CultureInfo.CurrentCulture, CompareSR.SynchronizeObjectAction, SytaTorUtils.GetStringResourceByType(processingObject.Target.ObjectType, false), targetNameWithSchema);

            // Tables get one image id and every other object type another.
            int image = (processingObject.Target.ObjectType == "Table") ? 1009 : 1019;

            // The group starts with no rows. ProcessInserts, ProcessDeletes and ProcessUpdates
            // fill it for this object.
            this.ActionPlan.Add(new Tuple<string, int, IList<string>>(this._group, ServiceManager.Images.GetImageIndex(image), new List<string>()));
        }

        /// <summary>
        /// Post a processing of some comparison objects. (after)
        /// </summary>
        public override void PostProcessObject(IComparisonObject processingObject)
        {
            
        }

        /// <summary>
        /// Process inserts.
        /// </summary>
        public override void ProcessInserts(string targetName, IComparisonObject processingObject, IRecordsCache recordsCache, ISyncRecordsStorage selection, ISyncRecordsStorage recreateSelection)
        {
            // Only the included record count is reported. The records cache and recreate selection
            // play no part in the plan text.
            this.AddRow(string.Format(CultureInfo.CurrentCulture, CompareSR.ProcessInserts, selection.IncludedCount));
        }

        /// <summary>
        /// Process deletes.
        /// </summary>
        public override void ProcessDeletes(string targetName, IComparisonObject processingObject, IRecordsCache recordsCache, ISyncRecordsStorage selection, ISyncRecordsStorage updateSelection, ISyncRecordsStorage recreateSelection)
        {
            // As with inserts, the row shows just selection.IncludedCount. The update and recreate
            // selections are not counted here.
            this.AddRow(string.Format(CultureInfo.CurrentCulture, CompareSR.ProcessDeletes, selection.IncludedCount));
        }

        /// <summary>
        /// Process updates.
        /// </summary>
        public override void ProcessUpdates(string targetName, IComparisonObject processingObject, IRecordsCache recordsCache, ISyncRecordsStorage selection)
        {
            // The cast throws if the comparison object is not a DataComparisonObject.
            DataComparisonObject obj = (DataComparisonObject) processingObject;
            // When target identity values differ, the updates are described as delete-and-reinsert
            // using that count instead of the selection's. For example, 3 differing identity
            // records with 10 included updates give a row reporting 3.
            if (obj.ComparisonResult.DifferentTargetIdentityRecordCount > 0)
                this.AddRow(string.Format(CultureInfo.CurrentCulture, CompareSR.DeleteAndReinsert, obj.ComparisonResult.DifferentTargetIdentityRecordCount));
            else
            {
                this.AddRow(string.Format(CultureInfo.CurrentCulture, CompareSR.ProcessUpdates, selection.IncludedCount));
            }
        }

        /// <summary>
        /// Open cache for reading.
        /// </summary>
		public override IRecordsCache OpenCacheForReading(string cacheDirectory, Guid id)
		{
			// Building the plan needs no record cache, so none is opened.
			return null;
		}

        #region Constraints actions

        protected override void ProcessCheckConstraints(ICollection<IDbTable> processingObjects, bool enable)
        {
            List<KeyValuePair<IDbTable, int>> texts = null;
            // The helper fills texts with a per-table count and returns their total. AddGroup
            // skips everything when the total is zero.
            int amount = SynchronizationHelper.CalculateCheckConstraints(processingObjects, out texts);
            this.AddGroup(enable, CompareSR.ActionPlanDropCheckConstraints, CompareSR.ActionPlanCreateCheckConstraints, 1017,
                amount, texts, CompareSR.ActionPlanDropCheckConstraintsFrom, CompareSR.ActionPlanCreateCheckConstraintsFor);
        }

        protected override void ProcessNotNullConstraints(IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap, bool enable)
        {
            List<KeyValuePair<IDbTable, int>> texts = null;
            // Called statically and given Options, unlike the check-constraint count, which goes
            // through the lazily built helper instance.
            int amount = DatabaseSynchronizationHelper.CalculateNotNullConstraints(tableKeyColumnsMap, this.Options, out texts);
            this.AddGroup(enable, CompareSR.ActionPlanDropNotNullConstraints, CompareSR.ActionPlanCreateNotNullConstraints, 1017,
                amount, texts, CompareSR.ActionPlanDropNotNullConstraintsFor, CompareSR.ActionPlanCreateNotNullConstraintsFor);
        }

        protected override void ProcessForeignKeys(ICollection<IDbTable> processingObjects, bool enable)
        {
            List<KeyValuePair<IDbTable, int>> texts = null;
            // The enable flag is passed through, so the count can differ between the drop and the
            // recreate phase.
            int amount = CompareUtils.CalculateForeignKeys(this.TargetDependencies, processingObjects, enable, out texts);
            this.AddGroup(enable, CompareSR.ActionPlanDropForeignKeys, CompareSR.ActionPlanCreateForeignKeys, 1015,
                amount, texts, CompareSR.ActionPlanDropForeignKeysFrom, CompareSR.ActionPlanCreateForeignKeysTo);
        }

        protected override void ProcessDmlTriggers(ICollection<IDbTable> processingObjects, bool enable)
        {
            List<KeyValuePair<IDbTable, int>> texts = null;
            int amount = CompareUtils.CalculateDmlTriggers(processingObjects, enable, out texts);
            this.AddGroup(enable, CompareSR.ActionPlanDisableDmlTriggers, CompareSR.ActionPlanEnableDmlTriggers, 1029,
                amount, texts, CompareSR.ActionPlanDisableDmlTriggersFor, CompareSR.ActionPlanEnableDmlTriggersFor);
        }

        /// <summary>
        /// Empty by default. ProcessKeys calls it before the index group when disabling and after
        /// it when enabling, so subclass groups wrap the index group symmetrically.
        /// </summary>
        protected virtual void ProcessCustomKeys(IList<IDbTable> processingObjects, bool enable)
        {

        }

        protected override void ProcessKeys(IDictionary<IDbTable, IList<IDbColumn>> tableKeyColumnsMap, bool enable)
        {
            // The keys are copied so the same table order serves both ProcessCustomKeys and the
            // counting loop.
            List<IDbTable> processingObjects = new List<IDbTable>(tableKeyColumnsMap.Keys);

            if (!enable)
                this.ProcessCustomKeys(processingObjects, enable);

            List<KeyValuePair<IDbTable, int>> texts = new List<KeyValuePair<IDbTable, int>>();
            int amount = 0;
            foreach (IDbTable objectItem in processingObjects)
            {
                // Tables whose Indexes is null are left out of both the total and the rows, so
                // GetKeysCount is never asked about them.
                if (objectItem.Indexes != null)
                {
                    // The map lookup cannot miss because objectItem comes from the map's own keys.
                    int count = this.GetKeysCount(objectItem, tableKeyColumnsMap[objectItem]);

                    amount += count;

                    texts.Add(new KeyValuePair<IDbTable, int>(objectItem, count));
                }
            }

            this.AddGroup(enable, CompareSR.ActionPlanDropIndexes, CompareSR.ActionPlanCreateIndexes, 1018,
                amount, texts, CompareSR.ActionPlanDropIndexesFor, CompareSR.ActionPlanCreateIndexesFor);

            if (enable)
                this.ProcessCustomKeys(processingObjects, enable);

            // Runs after the index group in both phases, so subclass key-property rows always come
            // last.
            this.ProcessKeysProperties(tableKeyColumnsMap, enable);
        }

        public override void ProcessDdlTriggers(string database, bool enable, IList<string> targetEnabledTriggers, int targetDdlTriggersCount)
        {
            // Nothing is added when no target DDL triggers are enabled, even in the enable phase,
            // because there is nothing to restore.
            if (targetEnabledTriggers == null || targetEnabledTriggers.Count == 0)
                return;

            // A dedicated group is created here instead of calling AddGroup because the row text
            // depends on the enable flag and the trigger counts.
            this.currentIndex++;

            this._group = enable ? CompareSR.ActionPlanEnableDdlTriggers : CompareSR.ActionPlanDisableDdlTriggers;

            this.ActionPlan.Add(new Tuple<string, int, IList<string>>(this._group, ServiceManager.Images.GetImageIndex(1041), new List<string>()));

            string val = null;
            if (enable)
            {
                // With 5 enabled triggers out of 5 the "all" text is used. With 3 of 5 the count
                // text is formatted with 3.
                val = (targetEnabledTriggers.Count == targetDdlTriggersCount)
                          ? CompareSR.ActionPlanEnableDdlTriggersAll
                          : string.Format(CompareSR.ActionPlanEnableDdlTriggersCount, targetEnabledTriggers.Count);
            }
            else
            {
                val = CompareSR.ActionPlanDisableDdlTriggersAll;
            }

            this.AddRow(val);
        }

        public override void ProcessObjectKeys(IDbTable processingObject, IList<IDbColumn> keyColumns, bool enable)
        {
            // The base behaviour runs first. The rows below go into whichever group is current at
            // that point.
            base.ProcessObjectKeys(processingObject, keyColumns, enable);

            DbTable dbTable = processingObject as DbTable;

            // A primary-key row is added only when the key exists and CanDisableKey accepts it for
            // these key columns.
            if (dbTable.PrimaryKey != null && DatabaseSynchronizationHelper.CanDisableKey(dbTable.PrimaryKey, keyColumns))
                this.AddRow(enable ? CompareSR.ActionPlanCreatePrimaryKey : CompareSR.ActionPlanDropPrimaryKey);

            int count = GetKeysCount(dbTable, keyColumns);

            // Indexes are subtracted when they back the primary key, which already has its own
            // row, or when CanDisableKey rejects them. For example, 4 indexes with one primary-key
            // index and one that cannot be disabled leave 2.
            foreach (DbIndex dbIndex in processingObject.Indexes)
                if ((dbTable.PrimaryKey != null && dbIndex.Name == dbTable.PrimaryKey.IndexName) ||
                   !DatabaseSynchronizationHelper.CanDisableKey(dbIndex, keyColumns))
                    count--;

            // No index row is written when nothing remains to drop or create.
            if (count > 0)
            {
                string action = enable ? CompareSR.ActionPlanCreateIndexesFor : CompareSR.ActionPlanDropIndexesFor;
                this.AddRow(string.Format(CultureInfo.CurrentCulture, action, count, processingObject.FullName));
            }
        }

        protected virtual void ProcessKeysProperties(IDictionary<IDbTable, IList<IDbColumn>> processingObjects, bool enable)
        { }

        public virtual int GetKeysCount(IDbTable table, IList<IDbColumn> keyColumns)
        {
            // By default every index is counted, including the primary key's. Subclasses can
            // override this.
            return table.Indexes.Count;
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// A simple group whose single row is the given description.
        /// </summary>
        protected void AddGroup(string groupName, string description, int imageIndex)
        {
            this._group = groupName;

            // Incremented before the Add so AddRow below targets this new group.
            this.currentIndex++;

            this.ActionPlan.Add(new Tuple<string, int, IList<string>>(this._group, ServiceManager.Images.GetImageIndex(imageIndex), new List<string>()));

            this.AddRow(description);
        }

        /// <summary>
        /// Add group with rows to Action Plan collection.
        /// </summary>
        /// <param name="disableGroupName">Disable group name.</param>
        /// <param name="enableGroupName">Enable group name.</param>
        /// <param name="image">Image index.</param>
        /// <param name="items">Items count (in the group).</param>
        /// <param name="texts">List of the database objects.</param>
        /// <param name="disableText">Disable action text.</param>
        /// <param name="enableText">Enlabe action text.</param>
        protected void AddGroup(bool enable, string disableGroupName, string enableGroupName, int image, int items, IList<KeyValuePair<IDbTable, int>> texts, string disableText, string enableText)
        {
            // Rows get both the per-table count and the table name.
            this.AddGroup(enable, disableGroupName, enableGroupName, image, items, texts, disableText, enableText, false);
        }

        protected void AddGroup(bool enable, string disableGroupName, string enableGroupName, int image, int items, IList<KeyValuePair<IDbTable, int>> texts, string disableText, string enableText, bool oneItemPerTable)
        {
            // A total of zero or less adds nothing, not even an empty group, and currentIndex is
            // left unchanged.
            if (items > 0)
            {
                this.currentIndex++;

                // The total is substituted into the caption, so a caption with a {0} placeholder
                // and items 7 shows 7.
                this._group = string.Format(CultureInfo.CurrentCulture, enable ? enableGroupName : disableGroupName, items);

                this.ActionPlan.Add(new Tuple<string, int, IList<string>>(this._group, ServiceManager.Images.GetImageIndex(image), new List<string>()));

                string text = enable ? enableText : disableText;

                foreach (KeyValuePair<IDbTable, int> pair in texts)
                {
                    // Tables with a zero count produce no row, although they stay in texts.
                    if (pair.Value > 0)
                    {
                        // Each key must be a DbObject for this cast. The name is built with schema
                        // through GetNameWithSchema(null).
                        string name = ((DbObject)pair.Key).GetNameWithSchema(null);
                        // With oneItemPerTable the row format gets only the name as {0}. Otherwise
                        // {0} is the count and {1} the name.
                        if (oneItemPerTable) 
                        {
                            this.AddRow(string.Format(CultureInfo.CurrentCulture, text, name));
                        }
                        else 
                        {
                            this.AddRow(string.Format(CultureInfo.CurrentCulture, text, pair.Value, name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Variant for arbitrary database objects with only an enable caption and text. Rows always
        /// show count and name.
        /// </summary>
        protected void AddGroup(string enableGroupName, int image, int items, IList<KeyValuePair<IDbObject, int>> texts, string enableText)
        {
            if (items > 0)
            {
                this.currentIndex++;

                this._group = string.Format(CultureInfo.CurrentCulture, enableGroupName, items);

                this.ActionPlan.Add(new Tuple<string, int, IList<string>>(this._group, ServiceManager.Images.GetImageIndex(image), new List<string>()));

                foreach (KeyValuePair<IDbObject, int> pair in texts)
                {
                    if (pair.Value > 0)
                    {
                        string name = ((DbObject)pair.Key).GetNameWithSchema(null);
                        this.AddRow(string.Format(CultureInfo.CurrentCulture, enableText, pair.Value, name));
                    }
                }
            }
        }

        protected void AddRow(string val)
        {
            // A group must already exist. While currentIndex is still -1 there is no valid
            // position to write into.
            this.ActionPlan[this.currentIndex].Item3.Add(val);
        }

        #endregion
	}
}
