/*
 * Shows a resizable dialog in which the user types an additional SQL query, using a SQL editor
 * wired for code completion against the given connection. The constructor builds the controls,
 * substitutes the SQL editor into the query slot, and collects the scopes and default owner that
 * the completion engine later reads through the ISqlCompleteEnvironmentDescriptor members. A
 * completion host is created each time the form is shown and released by FinishCompletion when it
 * closes. OnResize recomputes the layout, and one extra pass is forced on the first show.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Devart.SytaTor;
using Devart.SytaTor.Oracle;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Common.Utils;
using Devart.Shell.LanguageService;

namespace ExportQuery
{
	#region ExportQueryForm class

	internal class ExportQueryForm : SizeableDialog, ISqlCompleteEnvironmentDescriptor
	{
		#region Fields

		private IContainer components = null;
		/// <summary>
		/// Created as a RichTextBox in InitializeComponent, then passed by ref to
		/// MiscUtils.SubstituteControl along with the SQL editor; OnResize lays out whatever
		/// control this field holds.
		/// </summary>
		internal System.Windows.Forms.Control queryEditor;
		private SimpleButton btOK;
		private SimpleButton btCancel;
		private LabelControl lbFilter;
		/// <summary>
		/// Supplies the factory GUID, the provider container, the database name and the AnsiQuotes
		/// server property.
		/// </summary>
		private IDataConnectionSupport _connection;
		/// <summary>
		/// Null until OnShown runs; FinishCompletion disposes it and resets it to null.
		/// </summary>
		private ISqlCompleteWindowHostHelper completeWindowHost;
		private Devart.Shell.ICodeEditor textEditor;


		private bool firstShow = true;
		private List<string> activeScopes = new List<string>();
		/// <summary>
		/// Its current database owner is set to the connection's database, and GetDefaultOwners
		/// returns it.
		/// </summary>
		private DefaultNameMap _defaultOwners = new DefaultNameMap(false);

		#endregion

		#region Init

		/// <summary>
		/// Initializes a new instance of the <see cref="ExportQueryForm"/> class.
		/// </summary>
		/// <param name="connection">The connection.</param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ExportQueryForm(IDataConnectionSupport connection)
		{
			// InitializeComponent has to run first because it creates the controls; ApplyResources
			// then replaces the literal texts set there.
			this.InitializeComponent();
			this.ApplyResources();

			_connection = connection;

			//editors init
			textEditor = (Devart.Shell.ICodeEditor)ServiceManager.TextEditors.CreateEditor(Devart.Shell.TextEditorType.SqlQuery);
			textEditor.SetProperty("AllowSplit", false);
			MiscUtils.SubstituteControl(textEditor, ref this.queryEditor, false);

			HelpKeyword = HelpKeywords.ExportAdditionalQuery;

			ILanguageService languageService = ServiceManager.GetService<ILanguageService>();
			IDbSource source = (IDbSource)languageService.CreateSource();

			textEditor.Source = (ICodeSource)source;
			// This moniker is also the first legal scope and the value of ActiveScope, which links
			// the completion scope to this editor's source.
			textEditor.Source.Moniker = @"950AB5CF-457C-406b-885D-9ACB109E1346";

			activeScopes.Add(@"950AB5CF-457C-406b-885D-9ACB109E1346");
			activeScopes.Add(SqlCompleteUtils.GetConnectionScopeMoniker(connection));

			_defaultOwners.SetCurrentOwner(DeclarationRepository.DeclarationType.Database, connection.Database);

			// With a MinimumSize of 380x200 the form opens at 480x200, overriding the client size
			// set by the designer.
			this.Size = new System.Drawing.Size(this.MinimumSize.Width + 100, this.MinimumSize.Height);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Visual Designer
		/// <summary>
		/// InitializeComponent.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.lbFilter = new LabelControl();
			this.queryEditor = new System.Windows.Forms.RichTextBox();
			this.btOK = new SimpleButton();
			this.btCancel = new SimpleButton();
			this.SuspendLayout();

			// lbFilter
			//
			this.lbFilter.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			this.lbFilter.Appearance.Options.UseTextOptions = true;
			this.lbFilter.AutoSizeMode = LabelAutoSizeMode.Vertical;
			this.lbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			this.lbFilter.Location = new System.Drawing.Point(16, 8);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(424, 42);
			this.lbFilter.AutoSize = false;
			this.lbFilter.TabIndex = 0;

			// edQuery
			//
			this.queryEditor.Anchor = AnchorStyles.Left;
			this.queryEditor.Location = new System.Drawing.Point(16, 52);
			this.queryEditor.Name = "edQuery";
			this.queryEditor.Size = new System.Drawing.Size(424, 140);
			this.queryEditor.TabIndex = 1;

			// btOK
			//
			this.btOK.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOK.Location = new System.Drawing.Point(288, 200);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(72, 25);
			this.btOK.TabIndex = 2;

			// btCancel
			//
			this.btCancel.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(368, 200);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(72, 25);
			this.btCancel.TabIndex = 3;

			// ExportQueryForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(456, 237);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																																this.lbFilter,
																																this.btCancel,
																																this.btOK,
																																this.queryEditor});
			this.HelpButton = true;
			this.MinimumSize = new System.Drawing.Size(380, 200);
			this.Name = "ExportQueryForm";
			this.VisibleChanged += new EventHandler(ExporterSelectQueryForm_VisibleChanged);
			this.ResumeLayout(false);
			this.lbFilter.Text = "You can specify a query to filter the data rows from the exported tables. The query must be applicable to all of the tables.";
			this.btOK.Text = "OK";
			this.btCancel.Text = "Cancel";
			this.Text = "Additional query";
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ApplyResources()
		{
			this.lbFilter.Text = OracleWizardsRes.ExportQueryForm_lbFilter_Text;
			this.btOK.Text = OracleWizardsRes.ExportQueryForm_btOK_Text;
			this.btCancel.Text = OracleWizardsRes.ExportQueryForm_btCancel_Text;
			this.Text = OracleWizardsRes.ExportQueryForm_this_Text;
		}
		#endregion

		#region Finish

		/// <summary>
		/// A second call finds the field null and does nothing, so OnShown and OnClosed can both
		/// call it.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void FinishCompletion()
		{
			if (completeWindowHost != null)
			{
				completeWindowHost.Dispose();
				completeWindowHost = null;
			}
		}

		#endregion

		#region Overriden Methods

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			// OnResize skips layout until the handle exists, so the first time the form becomes
			// visible a layout pass is forced.
			if (this.Visible && firstShow)
			{
				firstShow = false;
				this.OnResize(EventArgs.Empty);
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void OnHelpRequested(HelpEventArgs e)
		{
			ServiceManager.Help.ShowHelpFromF1Keyword(HelpKeywords.ExportAdditionalQuery);
			e.Handled = true;
			base.OnHelpRequested(e);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (this.IsHandleCreated)
			{
				// With a client width of 456 and a left of 16 the editor is 424 wide. The label's
				// top of 8 and height of 42 put the editor at 52, and a Cancel top of 200 gives it
				// a height of 200 - 52 - 8 = 140.
				queryEditor.Width = this.ClientSize.Width - queryEditor.Left * 2;
				lbFilter.Width = queryEditor.Width;
				queryEditor.Top = lbFilter.Top + lbFilter.Height + 2;
				queryEditor.Height = btCancel.Top - queryEditor.Top - 8;
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void OnShown(EventArgs e)
		{
			// Any host left from an earlier show is released before a new one is resolved from the
			// provider's container, with the editor and this form as the environment descriptor.
			base.OnShown(e);
			//start editor code completion
			FinishCompletion();
			completeWindowHost = Devart.Shell.ServiceManager.GetContainer(this._connection.Provider).Resolve<ISqlCompleteWindowHostHelper>(
			new object[]
			{
			this.textEditor,
			this,
			null
			});
			completeWindowHost.CreateAdapter(null);
			//add server scope
			SqlCompleteUtils.AddServerScope(this._connection, this._connection.Database);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		protected override void OnClosed(EventArgs e)
		{
			FinishCompletion();
			base.OnClosed(e);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private void ExporterSelectQueryForm_VisibleChanged(object sender, EventArgs e)
		{
			// Runs on both show and hide, since it is attached to VisibleChanged.
			queryEditor.Focus();
		}
		#endregion

		#region ISqlCompleteEnvironmentDescriptor Members

		public Guid FactoryId
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return this._connection.Factory.Guid;
			}
		}

		public string ActiveScope
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return @"950AB5CF-457C-406b-885D-9ACB109E1346";
			}
		}

		public IList<string> LegalScopes
		{
			[MethodImplAttribute(MethodImplOptions.NoInlining)]
			get
			{
				return this.activeScopes;
			}
		}

		/// <summary>
		/// The point is ignored; the same map is returned for every position.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public IDefaultNameMap GetDefaultOwners(System.Drawing.Point pt)
		{
			return _defaultOwners;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public ISqlScriptState GetScriptState(System.Drawing.Point pt)
		{
			// Takes a clone of the editor's script state at the point and sets its AnsiQuotes flag
			// from the server property before returning it.
			ISqlScriptState state = (ISqlScriptState)((ICloneable)((IDbSource)textEditor.Source).GetScriptState(pt, TextAction.None)).Clone();
			state.AnsiQuotes = (bool)_connection.ServerInformation.GetProperty("AnsiQuotes");
			return state;
		}

		#endregion
	}

	#endregion
}
