/*
 * Adapts the comparison engine's direct data synchronization strategy for data generation by
 * wrapping one instance and forwarding almost every member to it. The constructor resolves the
 * inner strategy from the comparison service's container. Every property reads and writes straight
 * through, so this class keeps no settings of its own. Event subscriptions are recorded locally
 * and also attached to the inner strategy, so subscribers receive its output, progress and error
 * notifications. Inserts are forwarded, while deletes and updates throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Cache;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Oracle.Synchronization
{
    internal class OracleDataGenerationSynchronizationStrategy : IDataDirectSynchronizationStrategy, IDataSynchronizationStrategy, ISynchronizationStrategy, IScriptSynchronizationStrategy
    {
        /// <summary>
        /// Inner strategy that does the real work; it is assigned once in the constructor, and
        /// every forwarding member depends on it.
        /// </summary>
        private DataDirectSynchronizationStrategy _strategy;
        /// <summary>
        /// Keeps the serializer passed to Initialize; the inner strategy is given the same
        /// instance.
        /// </summary>
        private IDataSerializer _dataSerializer;
        /// <summary>
        /// Local copies of the subscriber lists; each add or remove changes both these fields and
        /// the matching event on the inner strategy.
        /// </summary>
        private EventHandler<OutputMessageEventArgs> _output;
        private EventHandler<ProgressEventArgs> _progress;
        private EventHandler<ComparisonErrorEventArgs> _error;

        public OracleDataGenerationSynchronizationStrategy(IIocContainer container)
        {
            // A null container is rejected before anything is resolved from it.
            Guard.ArgumentNotNull(container, "container");
            // The inner strategy comes from the comparison service's own container, not from the
            // container passed in, so its dependencies are resolved there.
            IIocContainer comparisonContainer = container.Resolve<IComparisonService>().Container;
            _strategy = comparisonContainer.Resolve<DataDirectSynchronizationStrategy>();
        }

        /// <summary>
        /// Subscribing here subscribes the same delegate on the inner strategy, so messages it
        /// raises reach the handler directly; removal must use the same delegate to detach from
        /// both.
        /// </summary>
        public event EventHandler<OutputMessageEventArgs> Output
        {
            add
            {
                _output += value;
                _strategy.Output += value;
            }
            remove
            {
                _output -= value;
                _strategy.Output -= value;
            }
        }

        public event EventHandler<ProgressEventArgs> Progress
        {
            add
            {
                _progress += value;
                _strategy.Progress += value;
            }
            remove
            {
                _progress -= value;
                _strategy.Progress -= value;
            }
        }

        public event EventHandler<ComparisonErrorEventArgs> Error
        {
            add
            {
                _error += value;
                _strategy.Error += value;
            }
            remove
            {
                _error -= value;
                _strategy.Error -= value;
            }
        }

        /// <summary>
        /// Connection support, schemas, name, providers and options are not stored here: setting
        /// them changes the inner strategy, and reading them returns whatever it currently holds.
        /// </summary>
        public IDataConnectionSupport SourceConnectionSupport
        {
            get { return _strategy.SourceConnectionSupport; }
            set { _strategy.SourceConnectionSupport = value; }
        }

        public IDataConnectionSupport TargetConnectionSupport
        {
            get { return _strategy.TargetConnectionSupport; }
            set { _strategy.TargetConnectionSupport = value; }
        }

        public string Name
        {
            get { return _strategy.Name; }
            set { _strategy.Name = value; }
        }

        public string SourceSchema
        {
            get { return _strategy.SourceSchema; }
            set { _strategy.SourceSchema = value; }
        }

        public string TargetSchema
        {
            get { return _strategy.TargetSchema; }
            set { _strategy.TargetSchema = value; }
        }

        /// <summary>
        /// CancelRequested, IgnoreAllErrors, Silent and ScriptBuilder are read-only here and mirror
        /// the inner strategy's state.
        /// </summary>
        public bool CancelRequested
        {
            get { return _strategy.CancelRequested; }
        }

        public bool IgnoreAllErrors
        {
            get { return _strategy.IgnoreAllErrors; }
        }

        public string OperationStatus
        {
            get { return _strategy.OperationStatus; }
            set { _strategy.OperationStatus = value; }
        }

        public IOptionGroup Options
        {
            get { return _strategy.Options; }
            set { _strategy.Options = value; }
        }

        public bool Silent
        {
            get { return _strategy.Silent; }
        }

        public IScriptBuilder ScriptBuilder
        {
            get { return _strategy.ScriptBuilder; }
        }

        public void ExecuteBeforeSynchronization()
        {
            _strategy.ExecuteBeforeSynchronization();
        }

        public void ExecuteAfterSynchronization()
        {
            _strategy.ExecuteAfterSynchronization();
        }

        public IMetadataProvider SourceProvider
        {
            get { return _strategy.SourceProvider; }
            set { _strategy.SourceProvider = value; }
        }

        public IMetadataProvider TargetProvider
        {
            get { return _strategy.TargetProvider; }
            set { _strategy.TargetProvider = value; }
        }

        public void PreProcessObjects()
        {
            _strategy.PreProcessObjects();
        }

        public void PostProcessObjects()
        {
            _strategy.PostProcessObjects();
        }

        public void PreProcessObjects(ICollection<IDbTable> tables)
        {
            _strategy.PreProcessObjects(tables);
        }

        public void PostProcessObjects(ICollection<IDbTable> tables)
        {
            _strategy.PostProcessObjects(tables);
        }

        public void PreProcessObject(IComparisonObject comparisonObject)
        {
            _strategy.PreProcessObject(comparisonObject);
        }

        public void PostProcessObject(IComparisonObject comparisonObject)
        {
            _strategy.PostProcessObject(comparisonObject);
        }

        /// <summary>
        /// Clears the local progress and error handler fields, then passes the call to the inner
        /// strategy.
        /// </summary>
        public void Deinitialize()
        {
            _progress = null;
            _error = null;
            _strategy.Deinitialize();
        }

        public void Initialize(IDataSerializer dataSerializer)
        {
            // The serializer is stored locally before the inner strategy is initialized with the
            // same instance.
            _dataSerializer = dataSerializer;
            _strategy.Initialize(dataSerializer);
        }

        public void DisableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> objects)
        {
            _strategy.DisableObjects(connectionName, objects);
        }

        public void EnableObjects(string connectionName, IDictionary<IDbTable, IList<IDbColumn>> objects)
        {
            _strategy.EnableObjects(connectionName, objects);
        }

        public IRecordsCache OpenCacheForReading(string fileName, Guid id)
        {
            return _strategy.OpenCacheForReading(fileName, id);
        }

        public void OutputFinishMessage(bool succeeded, int errorCount, int warningCount)
        {
            _strategy.OutputFinishMessage(succeeded, errorCount, warningCount);
        }

        public void ProcessCustomAction(StatementType statementType)
        {
            _strategy.ProcessCustomAction(statementType);
        }

        public void ProcessObjectsBeforeTransaction(ICollection<IDbTable> tables)
        {
            _strategy.ProcessObjectsBeforeTransaction(tables);
        }

        public void ProcessObjectsAfterTransaction(ICollection<IDbTable> tables)
        {
            _strategy.ProcessObjectsAfterTransaction(tables);
        }

        public void ProcessDdlTriggers(string connectionName, bool enable, IList<string> triggers, int count)
        {
            _strategy.ProcessDdlTriggers(connectionName, enable, triggers, count);
        }

        /// <summary>
        /// Inserts are the only record changes passed on; generated rows go through the inner
        /// strategy's insert handling with the given cache and storages.
        /// </summary>
        public void ProcessInserts(string connectionName, IComparisonObject comparisonObject, IRecordsCache cache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage)
        {
            _strategy.ProcessInserts(connectionName, comparisonObject, cache, sourceStorage, targetStorage);
        }

        /// <summary>
        /// Deletes are not supported on this path, so any caller that reaches this method gets a
        /// NotSupportedException.
        /// </summary>
        public void ProcessDeletes(string connectionName, IComparisonObject comparisonObject, IRecordsCache cache, ISyncRecordsStorage sourceStorage, ISyncRecordsStorage targetStorage, ISyncRecordsStorage keyStorage)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Updates are not supported either; calling this method always throws
        /// NotSupportedException.
        /// </summary>
        public void ProcessUpdates(string connectionName, IComparisonObject comparisonObject, IRecordsCache cache, ISyncRecordsStorage storage)
        {
            throw new NotSupportedException();
        }

        public void SetSessionOptions()
        {
            _strategy.SetSessionOptions();
        }

        public void RestoreSessionOptions()
        {
            _strategy.RestoreSessionOptions();
        }

        public void Cancel()
        {
            _strategy.Cancel();
        }

        public void GenerateScriptHeader(IProductInfo productInfo)
        {
            _strategy.GenerateScriptHeader(productInfo);
        }

        public void ProcessAction(ScriptAction action, IOptionGroup options)
        {
            _strategy.ProcessAction(action, options);
        }
    }
}
