/*
 * Lets the user pick database users for export or import from a list that loads asynchronously
 * through UserHierarchy, and on leaving the page writes the selection to the wizard as a
 * comma-separated string. The hierarchy is created on first load with three handlers that refresh
 * the wizard buttons when loading starts, finishes or fails; DestroyHierarchy detaches them and
 * disposes it. CanContinue needs the refresh to be over and at least one user selected.
 * UserHierarchy lists the names returned by the connection's GetDatabaseNames(false), each as a
 * leaf node whose id is the name itself.
 */
using System;
using System.ComponentModel;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Hierarchy;
using Devart.Shell.Common.Utils;

using Devart.SytaTor.Oracle;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Wizards.Export
{
    /// <summary>
    /// Summary description for UsersPage.
    /// </summary>
    public class UsersPage : Devart.Shell.Wizards.WizardPage
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        #region Private Members
        private Container components;
        private Devart.SytaTor.ObjectSelectControl ocUsers;
        private bool fDataLoaded;
        /// <summary>
        /// Reset to true on every load and set in SaveState to whether any user was selected.
        /// </summary>
        internal bool _changedata = true;
        private bool _utilityExport;
        private UserHierarchy _uusers;
        /// <summary>
        /// The delegates are kept in fields so the same instances can be removed in
        /// DestroyHierarchy.
        /// </summary>
        private EventHandler _usrcleanhandler;
        private EventHandler<NodeEventArgs> _usrasyncstarthandler;
        private EventHandler<HierarchyAsyncErrorEventArgs> _usrasyncerrorhandler;
        #endregion
        #region Constructor, Destructor
        public UsersPage(Devart.Shell.IWizard wizard) : base(wizard)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            _utilityExport = (wizard.Name == "UtilityExportWizard");
            _usrasyncstarthandler = new EventHandler<NodeEventArgs>(_usrnodehandler);
            _usrcleanhandler = new EventHandler(_usrcleanhandler_method);
            _usrasyncerrorhandler = new EventHandler<HierarchyAsyncErrorEventArgs>(_usrasyncerrorhandler_method);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Any pending refresh is stopped before the hierarchy is disposed; exceptions
                    // are ignored so disposal continues.
                    ocUsers.StopRefresh( false );
                }
                catch {}

                if (_uusers != null)
                    DestroyHierarchy();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Reads _uusers directly, so it may be called only after LoadStateInternal has created the
        /// hierarchy.
        /// </summary>
        bool IsUpdating()
        {
            return _uusers.IsRefreshing;
        }
        #endregion
        protected override bool CanContinue
        {
            get
            {
                return !IsUpdating() && ocUsers.SelectedObjectsCount > 0;
            }
        }
        protected override void LoadStateInternal( bool reload )
        {
            base.LoadStateInternal( reload );

            _changedata = true;
            // The list is built only on the first visit; later visits keep the tree and the
            // selection.
            if( fDataLoaded )
                return;

            SytaTorWizard _wizard = (SytaTorWizard)Wizard;
            Devart.SytaTor.IDataConnectionSupport connsupport = _wizard.ConnectionSupport;
            fDataLoaded = true;

            if( _uusers != null )
                DestroyHierarchy();

            _uusers = new UserHierarchy( connsupport );
            _uusers.RefreshStarted += _usrasyncstarthandler;
            _uusers.Refreshed += _usrcleanhandler;
            _uusers.AsyncError += _usrasyncerrorhandler;

            ocUsers.InitializeTree( _uusers );
        }
        public override void SaveState()
        {
            base.SaveState();

            // All buttons stay disabled while the refresh is stopped and are re-enabled in finally
            // even if StopRefresh throws; UpdateButtons then reapplies the Cancel rule.
            Wizard.SetButtonsState(WizardButtons.All, false);
            try
            {
                ocUsers.StopRefresh(true);
            }
            finally
            {
                Wizard.SetButtonsState(WizardButtons.All, true);
            }
            UpdateButtons();

            string owners = string.Empty;

            // Each value is a SortedList keyed by user name. Example: if FormUserName returns A
            // and B unchanged, the loop builds "A, B, " and the Remove below trims it to "A, B".
            foreach (System.Collections.SortedList dic in ocUsers.SelectedObjects.Values)
            {
                foreach (string user in dic.Keys)
                    owners += ImportWizard.FormUserName(user) + ", ";
            }
            // With nothing selected the string stays empty, _changedata becomes false and the trim
            // is skipped.
            _changedata = owners.Length > 0;
            if (_changedata)
                owners = owners.Remove(owners.Length - 2, 2);
            if (_utilityExport)
                ((Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard)Wizard).Users = owners;
            else
                ((ImportWizard)Wizard).Owners = owners;
        }
        protected override void UpdateButtons()
        {
            base.UpdateButtons();
            // Cancel stays disabled while the user list is refreshing.
            Wizard.SetButtonsState(WizardButtons.Cancel, !IsUpdating());
        }
        private void DestroyHierarchy() 
        {
            _uusers.RefreshStarted -= _usrasyncstarthandler;
            _uusers.Refreshed -= _usrcleanhandler;
            _uusers.AsyncError -= _usrasyncerrorhandler;
            _uusers.Dispose();
            _uusers = null;        
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ocUsers = new ObjectSelectControl();
            this.SuspendLayout();
            // 
            // ocUsers
            // 
            this.ocUsers.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.ocUsers.Location = new System.Drawing.Point(8, 8);
            this.ocUsers.Size = new System.Drawing.Size(484, 254);
            this.ocUsers.Location = new System.Drawing.Point(8, 0);
            this.ocUsers.Name = "ocUsers";
            this.ocUsers.TabIndex = 0;
            this.ocUsers.UseFullName = true;
            this.ocUsers.ShowHeader = true;
            this.ocUsers.LeftText = "Available users:";
            this.ocUsers.RightText = "Selected users:";
            this.ocUsers.SelectedObjectsChanged += new System.EventHandler(this.OnSelectedUsersChange);
            // 
            // UsersPage
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ocUsers});
            this.Location = new System.Drawing.Point(0, 72);
            this.Name = "UsersPage";
            this.Size = new System.Drawing.Size(500, 270);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Each hierarchy and selection event refreshes the buttons, so CanContinue is checked
        /// again.
        /// </summary>
        private void _usrnodehandler(object sender, NodeEventArgs e)
        {
            UpdateButtons();
        }
        private void _usrcleanhandler_method(object sender, System.EventArgs s)
        {
            UpdateButtons();
        }
        private void _usrasyncerrorhandler_method(object sender, AsyncExceptionEventArgs s)
        {
            UpdateButtons();
        }
        private void OnSelectedUsersChange(object sender, System.EventArgs e)
        {
            UpdateButtons();
        }
    }

    internal class UserHierarchy : Devart.SytaTor.DbObjects.DataConnectionHierarchy
    {
        public UserHierarchy(Devart.SytaTor.IDataConnectionSupport ds) : base(ds, false)
        {
        }

        public override Devart.SytaTor.SchemaType SchemaType
        {
            get
            {
                return Devart.SytaTor.SchemaType.Header;
            }
        }

        protected override System.Collections.IList DoCreateChildren(object nodedata, bool isloaded, IAsyncOperation asynccancel)
        {
            // The node argument is ignored: the same flat list of names is returned, and since
            // every node is a leaf the tree has one level.
            string[] users = this.connectionSupport.GetDatabaseNames(false);
            return new System.Collections.ArrayList(users);
        }
        protected override Devart.Shell.INode CreateNode(INode parent, object data)
        {
            return new UserNode(data);
        }

        /// <summary>
        /// The name itself is the node id, so two equal names map to the same id.
        /// </summary>
        protected override object GetObjectId(object data)
        {
            return data;
        }
    }

    internal class UserNode : Devart.Shell.Common.Node
    {
        public UserNode(object dataobj) : base(dataobj)
        {
            this.IsAlwaysLeaf = true;
            this.iconIndex = 1006;
        }
    }
}
