/*
 * Shows a wizard page on which the user picks tablespaces to export, from a tree filled by a
 * tablespace hierarchy over the wizard's connection. The hierarchy is built once, on the first
 * LoadStateInternal. Its refresh-started, refreshed and async-error events all call UpdateButtons,
 * as do selection changes, so Finish stays off while a refresh runs. SaveState stops any refresh,
 * then writes the chosen names into the wizard as a quoted, separator-joined string. When the
 * read-only box is checked, it also writes the tablespace objects into the wizard's object list.
 * Handler delegates are kept in fields so ReleaseHierarchy can unsubscribe the same instances.
 */
namespace Devart.SytaTor.Wizards.Export
{
    using Devart.SytaTor;
    using Devart.SytaTor.DbObjects.Oracle;
    using Devart.SytaTor.Oracle;
    using Devart.Shell;
    using Devart.Shell.Common.Hierarchy;
    using Devart.Shell.Common.Utils;
    using Devart.Shell.Wizards;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class ExportSpacesPage : WizardPage
    {
        private CheckBox chkReadOnly;
        private ObjectSelectControl ocSpaces;
        private bool initialized;
        private bool hasSelection;
        private IDataConnectionHierarchy hierarchy;
        private EventHandler refreshedHandler;
        private EventHandler<NodeEventArgs> refreshStartedHandler;
        private EventHandler<HierarchyAsyncErrorEventArgs> asyncErrorHandler;
        private Container components;

        public ExportSpacesPage(Devart.Shell.IWizard wizard) : base(wizard)
        {
            this.InitializeComponent();
            this.LocalizeComponent();
            this.ocSpaces.LeftText = OracleSR.ExportSpacesPage_LeftText;
            this.ocSpaces.RightText = OracleSR.ExportSpacesPage_RightText;
            this.refreshStartedHandler = new EventHandler<NodeEventArgs>(this.Hierarchy_RefreshStarted);
            this.refreshedHandler = new EventHandler(this.Hierarchy_Refreshed);
            this.asyncErrorHandler = new EventHandler<HierarchyAsyncErrorEventArgs>(this.Hierarchy_AsyncError);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // StopRefresh(false) is wrapped so that a failure while stopping does not keep the
                // hierarchy and components from being released.
                try
                {
                    this.ocSpaces.StopRefresh(false);
                }
                catch
                {
                }
                if (this.hierarchy != null)
                {
                    this.ReleaseHierarchy();
                }
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override bool CanContinue
        {
            get
            {
                // Continuing needs at least one selected tablespace and no refresh in progress.
                return ((this.ocSpaces.SelectedObjectsCount > 0) && !this.IsRefreshing());
            }
        }

        private bool IsRefreshing()
        {
            // Reports false when no hierarchy exists yet, such as before the first load or after
            // release.
            return (this.hierarchy != null) && this.hierarchy.IsRefreshing;
        }

        protected override void LoadStateInternal(bool reload)
        {
            base.LoadStateInternal(reload);
            // Set on every load; SaveState later sets it from whether any name was written.
            this.hasSelection = true;
            if (!this.initialized)
            {
                this.initialized = true;
                Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard wizard = base.Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
                // Without a UtilityExportWizard or a connection the tree stays empty, and because
                // initialized is already set, later loads do not retry.
                if ((wizard != null) && (wizard.ConnectionSupport != null))
                {
                    // Unhooks and disposes any earlier hierarchy before replacing it.
                    if (this.hierarchy != null)
                    {
                        this.ReleaseHierarchy();
                    }
                    this.hierarchy = new q3on.TablespacesHierarchy(wizard.ConnectionSupport);
                    this.hierarchy.RefreshStarted += this.refreshStartedHandler;
                    this.hierarchy.Refreshed += this.refreshedHandler;
                    this.hierarchy.AsyncError += this.asyncErrorHandler;
                    this.ocSpaces.InitializeTree(this.hierarchy);
                }
            }
        }

        public override void SaveState()
        {
            base.SaveState();
            Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard wizard = base.Wizard as Devart.SytaTor.SchemaTools.Oracle.UtilityExportWizard;
            if (wizard != null)
            {
                // Disables all wizard buttons while StopRefresh(true) runs; the finally block
                // restores them even if stopping throws, and UpdateButtons then reapplies the
                // Finish rule.
                base.Wizard.SetButtonsState(WizardButtons.All, false);
                try
                {
                    this.ocSpaces.StopRefresh(true);
                }
                finally
                {
                    base.Wizard.SetButtonsState(WizardButtons.All, true);
                }
                this.UpdateButtons();
                string str = string.Empty;
                // The object list is cleared on every save, so with the box unchecked it ends
                // empty while TablespacesText still lists the names.
                wizard.ObjectList.Clear();
                foreach (DictionaryEntry entry in this.ocSpaces.SelectedObjects)
                {
                    // Each selected entry's value is a sorted list keyed by tablespace name, whose
                    // values are tree nodes.
                    SortedList list = (SortedList) entry.Value;
                    foreach (DictionaryEntry entry2 in list)
                    {
                        // For names A and B this builds Apostrof, A, ApostrofComa, Apostrof, B,
                        // ApostrofComa before trimming.
                        str = str + Constants.Apostrof + entry2.Key.ToString() + Constants.ApostrofComa;
                        if (this.chkReadOnly.Checked)
                        {
                            INode data = (INode) entry2.Value;
                            wizard.ObjectList.Add((OracleTablespace) data.NodeObject);
                        }
                    }
                }
                // Cuts the last two characters of the trailing separator; an empty selection
                // leaves the string empty and hasSelection false.
                if (str.Length > 2)
                {
                    str = str.Remove(str.Length - 2, 2);
                }
                wizard.TablespacesText = str;
                this.hasSelection = str.Length > 0;
            }
        }

        protected override void UpdateButtons()
        {
            base.UpdateButtons();
            // Finish depends only on the refresh state and is applied after the base update.
            base.Wizard.SetButtonsState(WizardButtons.Finish, !this.IsRefreshing());
        }

        private void ReleaseHierarchy()
        {
            // Removes the exact delegate instances created in the constructor before disposing;
            // nulling the field makes IsRefreshing report false.
            this.hierarchy.RefreshStarted -= this.refreshStartedHandler;
            this.hierarchy.Refreshed -= this.refreshedHandler;
            this.hierarchy.AsyncError -= this.asyncErrorHandler;
            this.hierarchy.TryDispose();
            this.hierarchy = null;
        }

        private void InitializeComponent()
        {
            this.chkReadOnly = new CheckBox();
            this.ocSpaces = new ObjectSelectControl();

            this.SuspendLayout();
            // 
            // chkReadOnly
            // 
            this.chkReadOnly.FlatStyle = FlatStyle.System;
            this.chkReadOnly.Location = new Point(8, 240);
            this.chkReadOnly.Name = "chkReadOnly";
            this.chkReadOnly.Size = new Size(480, 24);
            this.chkReadOnly.TabIndex = 3;
            this.chkReadOnly.Checked = true;
            // 
            // ocSpaces
            // 
            this.ocSpaces.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ocSpaces.Location = new Point(8, 0);
            this.ocSpaces.Name = "ocSpaces";
            this.ocSpaces.Size = new Size(484, 232);
            this.ocSpaces.TabIndex = 2;
            this.ocSpaces.UseFullName = true;
            this.ocSpaces.ShowHeader = true;
            this.ocSpaces.SelectedObjectsChanged += new EventHandler(ocSpaces_SelectedObjectsChanged);
            // 
            // ExportSpacesPage
            // 
            this.Controls.AddRange(new Control[] { this.ocSpaces, this.chkReadOnly });
            this.Location = new Point(0, 0x48);
            this.Name = "ExportSpacesPage";
            this.Size = new Size(500, 270);
            this.ResumeLayout(false);
            this.chkReadOnly.Text = "&Make tablespaces online and read only";
        }

        private void LocalizeComponent()
        {
            // Overwrites the literal text set at the end of InitializeComponent, so it must run
            // after it.
            chkReadOnly.Text = OracleWizardsRes.ExportSpacesPage_chkReadOnly_Text;
        }

        private void Hierarchy_RefreshStarted(object sender, NodeEventArgs e)
        {
            this.UpdateButtons();
        }

        private void Hierarchy_Refreshed(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }

        private void Hierarchy_AsyncError(object sender, AsyncExceptionEventArgs e)
        {
            this.UpdateButtons();
        }

        private void ocSpaces_SelectedObjectsChanged(object sender, EventArgs e)
        {
            this.UpdateButtons();
        }
    }
}
