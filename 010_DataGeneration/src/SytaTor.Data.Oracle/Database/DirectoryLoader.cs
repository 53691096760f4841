/*
 * Fetches the name and path of every Oracle directory object visible through a connection, as an
 * asynchronous operation. OnStart gives each run an empty list, DoWork opens the connection when
 * it is closed and queries SYS.ALL_DIRECTORIES, and the ReadDirectories callback appends one
 * DirectoryEntry per row. GetEntries returns the list filled by the latest run, or null before any
 * start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.AsyncOperation;
using F98WBZAVhoxnlaiq0Hc;
using CancelEventArgs = System.ComponentModel.CancelEventArgs;

namespace DirectoryListing
{
    internal sealed class DirectoryListingOperation : AsyncOperation
    {
        private IDataConnectionSupport connectionSupport;
        /// <summary>
        /// Replaced on every start and filled only by ReadDirectories, so it holds the rows of the
        /// latest run only.
        /// </summary>
        private List<DirectoryEntry> entries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DirectoryListingOperation(IDataConnectionSupport connectionSupport) : base(ServiceManager.SyncInvoke, true)
        {
            // Rejecting null here lets DoWork use the connection without further checks.
            if (connectionSupport == null)
            {
                throw new ArgumentNullException("connectionSupport");
            }
            this.connectionSupport = connectionSupport;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        public IList<DirectoryEntry> GetEntries()
        {
            return entries;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnStart(CancelEventArgs e)
        {
            // A new list per run keeps rows from an earlier run out of the result; GetEntries
            // hands out this same instance.
            entries = new List<DirectoryEntry>();
            base.OnStart(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DoWork()
        {
            // The connection is opened only when it is closed, and this operation is passed to the
            // open call.
            if (!connectionSupport.IsOpen)
            {
                connectionSupport.OpenFromAsyncOperation(this);
            }
            // The reader goes to ReadDirectories, which reads the columns by position, so the
            // column order in this SELECT must stay name first, path second.
            QueryHelper.ExecuteReader(connectionSupport, "SELECT DIRECTORY_NAME, DIRECTORY_PATH FROM SYS.ALL_DIRECTORIES", ReadDirectories);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadDirectories(IDataReader reader)
        {
            while (reader.Read())
            {
                string name = reader.GetString(0);
                string path = reader.GetString(1);
                List<DirectoryEntry> list = entries;
                // Each row gets its own entry, which is given the name and then the path before it
                // joins the list.
                DirectoryEntry entry = new DirectoryEntry();
                entry.cosOdVnNtT(name);
                entry.fWGO3Mso84(path);
                list.Add(entry);
            }
        }
    }
}
