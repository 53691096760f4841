/*
 * A dialog for mapping custom queries or objects between the source and target of a storage
 * comparison. The constructor only stores the container, and Initialize must run before the dialog
 * is used, because it builds the controls and creates the mapping control, its controller and the
 * source/target header presenter. SchemaMappingData is passed straight through to the controller.
 * The hide-mapped-objects flag is kept in a field until the mapping control exists.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Devart.Shell;
using Devart.Shell.Controls;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;

using Devart.SytaTor.Controls;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Compare.Wizards
{
	public class CustomQueriesMappingForm : SizeableDialog
	{
		private BorderControl bottomBorder;
		private SourceTargetPanelLarge gSourceTargetPanel;
		private SourceTargetPanelLargePresenter presenter;
		private CustomQueryMappingControl mappingControl;
		private CustomQueryMappingController controller;

		public SimpleButton btOk;
		public SimpleButton btMap;
		public SimpleButton btCancel;
		public SimpleButton btValidate;

		private IStorageComparison storageComparison;
		private IComparisonObject comparisonObject;
		private CustomMappingHandler customMap;
		private IIocContainer container;
		private string helpKeyword;
		private ShowObjectMappingFormMode mode;
		private bool mappedObjectHidingEnabled = true;
		private Panel pnMappingControl;
		private TableLayoutPanel pnButtons;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// No controls exist yet after construction; InitializeComponent runs only inside
		/// Initialize.
		/// </summary>
		public CustomQueriesMappingForm(IIocContainer container) {
			this.container = container;
		}

		/// <summary>
		/// Besides the designer components, the mapping control created in Initialize is disposed
		/// and its field cleared.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
					components = null;
				}

				if (mappingControl != null) {
					mappingControl.Dispose();
					mappingControl = null;
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The buttons sit in a four-column table docked at the bottom. The first column takes 100%
		/// of the width, so Validate stays left while Map, OK and Cancel pack to the right. OK and
		/// Cancel close the dialog through their DialogResult values.
		/// </summary>
		private void InitializeComponent() {

			this.btOk = new DevExpress.XtraEditors.SimpleButton();
			this.btMap = new DevExpress.XtraEditors.SimpleButton();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.btValidate = new DevExpress.XtraEditors.SimpleButton();
			this.pnMappingControl = new System.Windows.Forms.Panel();
			this.pnButtons = new System.Windows.Forms.TableLayoutPanel();
			this.bottomBorder = new Devart.Shell.Controls.BorderControl();
			this.gSourceTargetPanel = new Devart.SytaTor.Controls.SourceTargetPanelLarge();
			this.pnButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// btOk
			// 
			this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btOk.Location = new System.Drawing.Point(434, 8);
			this.btOk.Margin = new System.Windows.Forms.Padding(0, 8, 4, 0);
			this.btOk.Name = "btOk";
			this.btOk.Size = new System.Drawing.Size(75, 25);
			this.btOk.TabIndex = 6;
			// 
			// btMap
			// 
			this.btMap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btMap.Location = new System.Drawing.Point(347, 8);
			this.btMap.Margin = new System.Windows.Forms.Padding(0, 8, 4, 0);
			this.btMap.Name = "btMap";
			this.btMap.Size = new System.Drawing.Size(75, 25);
			this.btMap.TabIndex = 5;
			this.btMap.Text = "&Map";
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Location = new System.Drawing.Point(517, 8);
			this.btCancel.Margin = new System.Windows.Forms.Padding(0, 8, 8, 0);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 25);
			this.btCancel.TabIndex = 7;
			// 
			// btValidate
			// 
			this.btValidate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btValidate.Location = new System.Drawing.Point(8, 8);
			this.btValidate.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
			this.btValidate.Name = "btValidate";
			this.btValidate.Size = new System.Drawing.Size(85, 25);
			this.btValidate.TabIndex = 4;
			this.btValidate.Text = "&Validate";
			// 
			// pnMappingControl
			// 
			this.pnMappingControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnMappingControl.Location = new System.Drawing.Point(0, 96);
			this.pnMappingControl.Name = "pnMappingControl";
			this.pnMappingControl.Padding = new System.Windows.Forms.Padding(8);
			this.pnMappingControl.Size = new System.Drawing.Size(600, 312);
			this.pnMappingControl.TabIndex = 8;
			// 
			// pnButtons
			// 
			this.pnButtons.AutoSize = true;
			this.pnButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnButtons.ColumnCount = 4;
			this.pnButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.pnButtons.Controls.Add(this.btValidate, 0, 0);
			this.pnButtons.Controls.Add(this.btOk, 2, 0);
			this.pnButtons.Controls.Add(this.btCancel, 3, 0);
			this.pnButtons.Controls.Add(this.btMap, 1, 0);
			this.pnButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnButtons.Location = new System.Drawing.Point(0, 409);
			this.pnButtons.Name = "pnButtons";
			this.pnButtons.RowCount = 1;
			this.pnButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnButtons.Size = new System.Drawing.Size(600, 33);
			this.pnButtons.TabIndex = 9;
			// 
			// bottomBorder
			// 
			this.bottomBorder.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomBorder.Location = new System.Drawing.Point(0, 408);
			this.bottomBorder.Name = "bottomBorder";
			this.bottomBorder.Size = new System.Drawing.Size(600, 1);
			this.bottomBorder.TabIndex = 10;
			// 
			// gSourceTargetPanel
			// 
			this.gSourceTargetPanel.AutoSize = true;
			this.gSourceTargetPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.gSourceTargetPanel.Margin = new System.Windows.Forms.Padding(0);
			this.gSourceTargetPanel.Name = "sourceTargetPanel";
			this.gSourceTargetPanel.Size = new System.Drawing.Size(600, 70);
			this.gSourceTargetPanel.TabIndex = 0;
			// 
			// CustomQueriesMappingForm
			// 
			this.CancelButton = this.btCancel;
			this.ClientSize = new System.Drawing.Size(600, 480);
			this.Controls.Add(this.pnMappingControl);
			this.Controls.Add(this.bottomBorder);
			this.Controls.Add(this.pnButtons);
			this.Controls.Add(this.gSourceTargetPanel);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.MinimumSize = new System.Drawing.Size(600, 480);
			this.Name = "CustomQueriesMappingForm";
			this.Padding = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.Text = "Custom Queries Mapping";
			this.pnButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void LocalizeComponents() {
			this.btMap.Text = CompareRes.CustomQueriesMappingForm_btMap_Text;
			this.Text = CompareRes.CustomQueriesMappingForm_this_Text;
			this.btValidate.Text = CompareRes.CustomQueriesMappingForm_btValidate_Text;
		}

		/// <summary>
		/// The setter stores the value so Initialize can apply it once the control exists. The
		/// getter reads the control directly, so it needs Initialize to have run.
		/// </summary>
		public bool MappedObjectsHiddingEnabled {
			get { return mappingControl.MappedObjectsHiddingEnabled; }
			set {
				mappedObjectHidingEnabled = value; 
				
				if (mappingControl != null)
					mappingControl.MappedObjectsHiddingEnabled = value;
			}
		}

		public ISchemaMappingData SchemaMappingData {
			get { return controller.SchemaMappingData; }
			set { controller.SchemaMappingData = value; }
		}

		public void Initialize(IStorageComparison comparison, CustomMappingHandler customMap, bool sourceToTarget, IComparisonObject selectedComparisonObject, ShowObjectMappingFormMode mode, string helpKeyword = null) {
			this.storageComparison = comparison;
			this.comparisonObject = selectedComparisonObject;
			this.customMap = customMap;
			this.mode = mode;
			// With no keyword given, CompatibleObjects mode gets the object-mapping help keyword
			// and every other mode gets the query-mapping one.
			this.helpKeyword = string.IsNullOrEmpty(helpKeyword) ? this.mode == ShowObjectMappingFormMode.CompatibleObjects ? DbHelpKeywords.CustomObjectMappingForm : DbHelpKeywords.CustomQueryMappingForm : helpKeyword;

			this.InitializeComponent();
			// Localization must follow InitializeComponent, since it sets the text of the buttons
			// created there.
			this.LocalizeComponents();

			btValidate.ImageList = ServiceManager.Images.ImageList;
			btValidate.ImageIndex = ServiceManager.Images.GetImageIndex(Glyph.ArrowDown);

			mappingControl = new CustomQueryMappingControl(container, comparison, selectedComparisonObject, false);
			mappingControl.Dock = DockStyle.Fill;
			pnMappingControl.Controls.Add(mappingControl);
			// Assigning through the property pushes the stored flag into the newly created
			// control.
			MappedObjectsHiddingEnabled = mappedObjectHidingEnabled;

			// The controller takes the mapping control, so it must be created after it.
			controller = new CustomQueryMappingController(container, this, comparison, mappingControl, selectedComparisonObject, customMap, mode);

			var compareProviderSpecifics = container.Resolve<CompareProviderSpecifics>();

			LayoutInfo = LayoutInfo.CompareWizard | LayoutInfo.SourceTarget;

			this.presenter = new SourceTargetPanelLargePresenter(gSourceTargetPanel);
			this.presenter.Initialize(comparison, compareProviderSpecifics);
			btOk.Text = CompareSR.Form_btOK_Text;
			btCancel.Text = CompareSR.Form_btCancel_Text;

			// The controller is initialized last, once the control, the layout and the header
			// presenter are all set up.
			controller.Initialize(compareProviderSpecifics, sourceToTarget);
		}

		/// <summary>
		/// Returns the object name with its schema; subclasses can override this.
		/// </summary>
		protected virtual string GetObjectName(DbObject dbObject) {
			return dbObject.GetNameWithSchema();
		}

		protected override string HelpKeyword {
			get { return helpKeyword; }
		}
	}
}
