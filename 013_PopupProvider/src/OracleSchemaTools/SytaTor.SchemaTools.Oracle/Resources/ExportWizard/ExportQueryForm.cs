/*
 * Provides a resizable dialog with an SQL code editor in which the user types a filter query for
 * exported table data, with SQL completion tied to the dialog's connection. The constructor swaps
 * a placeholder control for the editor, then sets up the editor's source, the scope list and the
 * default database owner. OnShown creates the completion helper once the window is on screen, and
 * OnClosed disposes it. The form is also the completion environment descriptor: it answers scope,
 * owner and script-state queries from the shared editor and connection fields.
 */
namespace q3on
{
    using Devart.SytaTor;
    using Devart.SytaTor.DeclarationRepository;
    using Devart.SytaTor.SqlComplete;
    using Devart.SytaTor.Oracle;
    using Devart.Shell;
    using Devart.Shell.Controls;
    using Devart.Shell.Common.Utils;
    using Devart.Shell.LanguageService;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ExportQueryForm : SizeableDialog, ISqlCompleteEnvironmentDescriptor
    {
        private LabelControl lbFilter;
        /// <summary>
        /// Starts as a placeholder RichTextBox from InitializeComponent and is replaced by the code
        /// editor's control in the constructor, which is why it is typed as Control.
        /// </summary>
        internal Control edQuery;
        private SimpleButton btOK;
        private SimpleButton btCancel;
        private IContainer components;
        private IDataConnectionSupport connectionSupport;
        private ISqlCompleteWindowHostHelper sqlCompleteHelper;
        private ICodeEditor codeEditor;
        /// <summary>
        /// Cleared the first time the form becomes visible, so the layout pass in OnVisibleChanged
        /// runs only once.
        /// </summary>
        private bool firstShow = true;
        /// <summary>
        /// Filled in the constructor with the editor moniker and the connection scope; LegalScopes
        /// returns this same list.
        /// </summary>
        private List<string> legalScopes = new List<string>();
        /// <summary>
        /// Holds the connection's database as the current database owner; GetDefaultOwners returns
        /// it whatever point is passed.
        /// </summary>
        private DefaultNameMap defaultOwners = new DefaultNameMap(false);

        public ExportQueryForm(IDataConnectionSupport connection)
        {
            InitializeComponent();
            LocalizeComponent();
            connectionSupport = connection;
            codeEditor = (ICodeEditor) ServiceManager.TextEditors.CreateEditor(TextEditorType.Sql);
            codeEditor.SetProperty("AllowSplit", false);
            // Replaces the placeholder edQuery with the editor, so OnResize later sizes the editor
            // through edQuery.
            MiscUtils.SubstituteControl(codeEditor, ref edQuery, false);
            HelpKeyword = HelpKeywords.ExportAdditionalQuery;
            Devart.Shell.LanguageService.ILanguageService service = ServiceManager.GetService<Devart.Shell.LanguageService.ILanguageService>();
            IDbSource source = (IDbSource) service.CreateSource();
            codeEditor.Source = source;
            // The same literal is added to legalScopes and returned by ActiveScope; changing one
            // without the others makes them disagree.
            codeEditor.Source.Moniker = "950AB5CF-457C-406b-885D-9ACB109E1346";
            legalScopes.Add("950AB5CF-457C-406b-885D-9ACB109E1346");
            legalScopes.Add(SqlCompleteUtils.GetConnectionScopeMoniker(connection));
            defaultOwners.SetCurrentOwner(DeclarationType.Database, connection.Database);
            // Starts 100 pixels wider than the minimum set in InitializeComponent: 380 + 100 = 480
            // wide by 200 high.
            Size = new Size(MinimumSize.Width + 100, MinimumSize.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // OnResize skips layout until the handle exists, so one layout pass is forced on first
            // show.
            if (Visible && firstShow)
            {
                firstShow = false;
                OnResize(EventArgs.Empty);
            }
        }

        protected override void OnHelpRequested(HelpEventArgs e)
        {
            ServiceManager.Help.ShowHelpFromF1Keyword(HelpKeywords.ExportAdditionalQuery);
            e.Handled = true;
            base.OnHelpRequested(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (IsHandleCreated)
            {
                // Keeps equal side margins; at the design client width of 456 with Left 16 the
                // editor is 456 - 32 = 424 wide.
                edQuery.Width = ClientSize.Width - (edQuery.Left * 2);
                lbFilter.Width = edQuery.Width;
                // Places the editor 2 pixels below the label and 8 above the buttons; at design
                // size the top is 8 + 42 + 2 = 52 and the height is 200 - 52 - 8 = 140.
                edQuery.Top = lbFilter.Top + lbFilter.Height + 2;
                edQuery.Height = (btCancel.Top - edQuery.Top) - 8;
            }
        }

        private void InitializeComponent()
        {
            this.lbFilter = new LabelControl();
            this.edQuery = new RichTextBox();
            this.btOK = new SimpleButton();
            this.btCancel = new SimpleButton();
            base.SuspendLayout();
            this.lbFilter.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.lbFilter.Appearance.Options.UseTextOptions = true;
            this.lbFilter.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            this.lbFilter.Location = new Point(0x10, 8);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new Size(0x1a8, 0x2a);
            this.lbFilter.AutoSize = false;
            this.lbFilter.TabIndex = 0;
            this.edQuery.Anchor = AnchorStyles.Left;
            this.edQuery.Location = new Point(0x10, 0x34);
            this.edQuery.Name = "edQuery";
            this.edQuery.Size = new Size(0x1a8, 140);
            this.edQuery.TabIndex = 1;
            this.btOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btOK.DialogResult = DialogResult.OK;
            this.btOK.Location = new Point(0x120, 200);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(0x48, 0x19);
            this.btOK.TabIndex = 2;
            this.btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(0x170, 200);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(0x48, 0x19);
            this.btCancel.TabIndex = 3;
            base.AutoScaleBaseSize = new Size(5, 14);
            this.CancelButton = this.btCancel;
            base.ClientSize = new Size(0x1c8, 0xed);
            base.Controls.AddRange(new Control[] { this.lbFilter, this.btCancel, this.btOK, this.edQuery });
            this.HelpButton = true;
            this.MinimumSize = new Size(380, 200);
            this.Name = "ExportQueryForm";
            this.VisibleChanged += new EventHandler(this.ExportQueryForm_VisibleChanged);
            base.ResumeLayout(false);
            this.lbFilter.Text = "You can specify a query to filter the data rows from the exported tables. The query must be applicable to all of the tables.";
            this.btOK.Text = "OK";
            this.btCancel.Text = "Cancel";
            this.Text = "Additional query";
        }

        private void LocalizeComponent()
        {
            // Overwrites the literal texts set at the end of InitializeComponent, so it must run
            // after it.
            this.lbFilter.Text = OracleWizardsRes.ExportQueryForm_lbFilter_Text;
            this.btOK.Text = OracleWizardsRes.ExportQueryForm_btOK_Text;
            this.btCancel.Text = OracleWizardsRes.ExportQueryForm_btCancel_Text;
            this.Text = OracleWizardsRes.ExportQueryForm_this_Text;
        }

        private void DisposeSqlCompleteHelper()
        {
            if (sqlCompleteHelper != null)
            {
                sqlCompleteHelper.Dispose();
                sqlCompleteHelper = null;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Drops any helper left from an earlier showing before resolving a new one.
            this.DisposeSqlCompleteHelper();
            // Resolves the helper from the connection provider's container, passing the editor and
            // this form as the descriptor.
            this.sqlCompleteHelper = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<ISqlCompleteWindowHostHelper>(new object[] { codeEditor, this, null });
            this.sqlCompleteHelper.CreateAdapter((IScriptScopeProvider) null);
            SqlCompleteUtils.AddServerScope(connectionSupport, connectionSupport.Database);
        }

        protected override void OnClosed(EventArgs e)
        {
            DisposeSqlCompleteHelper();
            base.OnClosed(e);
        }

        private void ExportQueryForm_VisibleChanged(object sender, EventArgs e)
        {
            edQuery.Focus();
        }

        public Guid FactoryId
        {
            get { return connectionSupport.Factory.Guid; }
        }

        public string ActiveScope
        {
            get { return "950AB5CF-457C-406b-885D-9ACB109E1346"; }
        }

        public IList<string> LegalScopes
        {
            get { return legalScopes; }
        }

        public IDefaultNameMap GetDefaultOwners(Point point)
        {
            return defaultOwners;
        }

        public ISqlScriptState GetScriptState(Point point)
        {
            // Works on a clone of the source's completion state for the point, then sets
            // AnsiQuotes from the server's AnsiQuotes property; the unboxing cast throws if that
            // property is not a boolean.
            ISqlScriptState state = (ISqlScriptState) ((ICloneable) ((IDbSource) codeEditor.Source).GetScriptState(point, TextAction.Completion)).Clone();
            state.AnsiQuotes = (bool) connectionSupport.ServerInformation.GetProperty("AnsiQuotes");
            return state;
        }
    }
}
