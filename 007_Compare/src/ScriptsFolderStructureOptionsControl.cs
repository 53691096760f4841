/*
 * Shows each scripts-folder object type as a row in a grid bound to a DataTable, where the user
 * can toggle inclusion, set a subfolder and edit a file name template. SetOptions copies an option
 * group's FolderStructure into rows and keeps a reference to that group. GetOptions rebuilds the
 * group's FolderStructure from the rows. The edit handlers read the stored group to restore a
 * type's subfolder name, so SetOptions must run before the user edits. Grid events control
 * editing: TableData rows are locked and greyed, a subfolder name is editable only while its
 * subfolder is included, and name edits are checked for bad characters, literals and emptiness.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Devart.SytaTor;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;
using Devart.Shell.UI.Forms;

namespace Devart.SytaTor.Compare
{
    using Resources=Devart.SytaTor.CompareRes;
    /// <summary>
    /// The control for editing scripts folder generation mapping options.
    /// </summary>
    public class ScriptsFolderStructureOptionsControl : ScalableControl
    {
        #region Variables

        /// <summary>
        /// Group last passed to SetOptions. The handlers look up a type's stored SubfolderName here
        /// when a subfolder is switched off or cleared, so this must be set before any cell is
        /// edited.
        /// </summary>
        private ScriptsFolderSynchronizationOptionGroup localOptionGroup;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates and initializes a new instance of the <see cref="ScriptsFolderStructureOptionsControl"/> class.
        /// </summary>
        public ScriptsFolderStructureOptionsControl()
        {
            InitializeComponent();
            InitializeLocalization();

            // The type combo gets icons only when the image service exists.
            if (ServiceManager.Images != null)
                repositoryItemName.SmallImages = ServiceManager.Images.ImageList;

            // These ColumnName strings are the keys that FillGridView, SetOptions, GetOptions and
            // every handler use to reach cells, so renaming one means changing it everywhere. They
            // must be set before FillGridView, which builds grid columns from the DataTable
            // columns.
            clInclude.ColumnName = "IncludeColumn";
            clExtension.ColumnName = "ExtensionColumn";
            clName.ColumnName = "NameColumn";
            clType.ColumnName = "TypeColumn";
            clSubfolderName.ColumnName = "SubfolderNameColumn";
            clSubfolderInclude.ColumnName = "SubfolderIncludeColumn";

            FillGridView();

            gvPath.BorderStyle = BorderStyles.Default;
            Margin = Paddings.DefaultMargin;
        }

        #endregion

        #region Methods

        private void FillGridView()
        {
            // PopulateColumns creates one grid column per DataTable column, named after the
            // ColumnName values set in the constructor.
            gvPath.PopulateColumns(dtData);
            gvPath.Columns["IncludeColumn"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gvPath.Columns["IncludeColumn"].Width = 20;
            gvPath.Columns["IncludeColumn"].MaxWidth = 20;
            // Both check columns are pinned to 20 pixels so that BestFitColumns cannot widen them.
            gvPath.AddCheckColumn(gvPath.Columns["IncludeColumn"]);

            gvPath.Columns["TypeColumn"].OptionsColumn.AllowEdit = false;
            // The type cell cannot be edited and is drawn through the image combo, which maps the
            // stored type key to its caption and icon.
            gvPath.Columns["TypeColumn"].ColumnEdit = repositoryItemName;

            gvPath.Columns["SubfolderIncludeColumn"].AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gvPath.Columns["SubfolderIncludeColumn"].Width = 20;
            gvPath.Columns["SubfolderIncludeColumn"].MaxWidth = 20;
            gvPath.AddCheckColumn(gvPath.Columns["SubfolderIncludeColumn"]);

            gvPath.Columns["ExtensionColumn"].OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Sets the options into the options control.
        /// </summary>
        /// <param name="localOptionGroup">The option group to show.</param>
        public void SetOptions(ScriptsFolderSynchronizationOptionGroup localOptionGroup)
        {
            // The reference is stored, not copied, so later lookups in the handlers see this same
            // group.
            this.localOptionGroup = localOptionGroup;
            gvPath.BeginUpdate();
            try
            {
                // Rows are cleared so that calling this again replaces the grid contents instead
                // of appending to them.
                dtData.Rows.Clear();
                foreach (KeyValuePair<string, ScriptsFolderTypeStructure> item in localOptionGroup.FolderStructure)
                {
                    string type = item.Key;
                    ScriptsFolderTypeStructure config = item.Value;

                    DataRow row = dtData.NewRow();
                    row["IncludeColumn"] = config.Include;

                    // The item's value is the type key written to TypeColumn below, which lets the
                    // combo editor show the caption and icon for that key.
                    repositoryItemName.Items.Add(new ImageComboBoxItem(GetStringResourceByType(type), type,
                        ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(type), SkinColors.EvenCellText)));
                    row["TypeColumn"] = type;
                    row["SubfolderIncludeColumn"] = config.IncludeSubfolder;
                    row["SubfolderNameColumn"] = config.SubfolderName;
                    row["NameColumn"] = config.FileName;
                    row["ExtensionColumn"] = config.FileExtension;
                    dtData.Rows.Add(row);
                }
            }
            finally
            {
                // EndUpdate sits in finally so the grid is not left locked if building a row
                // throws.
                gvPath.EndUpdate();
            }
            // Columns are sized after the data is in place so that they fit the loaded text.
            gvPath.BestFitColumns();
        }

        /// <summary>
        /// Gets string resource by object type.
        /// </summary>
        /// <param name="typeName">The type name.</param>
        public virtual string GetStringResourceByType(string typeName)
        {
            // Supplies the captions for the type combo; a derived control can override this to
            // show other text.
            return SytaTorUtils.GetStringResourceByType(typeName);
        }

        /// <summary>
        /// Gets the options from the control.
        /// </summary>
        /// <param name="localOptionGroup">The option group to fill.</param>
        public void GetOptions(ScriptsFolderSynchronizationOptionGroup localOptionGroup)
        {
            // The group's structure is emptied and then refilled with one entry per grid row,
            // keyed by the row's type. Every cell is cast directly, so each one must hold a value
            // of the column's type.
            localOptionGroup.FolderStructure.Clear();
            foreach (DataRow row in dtData.Rows)
            {
                ScriptsFolderTypeStructure config = new ScriptsFolderTypeStructure
                {
                    Include = (bool) row["IncludeColumn"],
                    IncludeSubfolder = (bool) row["SubfolderIncludeColumn"],
                    SubfolderName = (string) row["SubfolderNameColumn"],
                    FileName = (string) row["NameColumn"],
                    FileExtension = (string) row["ExtensionColumn"]
                };
                localOptionGroup.FolderStructure.Add((string) row["TypeColumn"], config);
            }
        }

        private static IEnumerable<char> GetInvalidSubfolderChars(string value)
        {
            // Intersect yields each offending character of the value once. The colon is added to
            // the path set because it cannot appear in a folder name. For example, "a<b:c:" yields
            // '<' and ':'.
            return value.Intersect(Path.InvalidPathChars.Append(':'));
        }

        private static IEnumerable<char> GetInvalidFileNameChars(string value)
        {
            // File names are checked against the FileUtils set, not the path set used for
            // subfolders.
            return value.Intersect(FileUtils.GetInvalidFileChars());
        }

        private void view_ShowingEditor(object sender, CancelEventArgs e)
        {
            // The grid allows multiselect, so only the first selected row decides whether the
            // editor opens.
            int[] selectedRows = gvPath.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return;
            DataRow row = ((DataRowView)gvPath.GetRow(selectedRows[0])).Row;
            // ItemArray[1] is TypeColumn, the second column added to dtData, so TableData rows
            // cannot be edited in any column.
            if (row.ItemArray[1].ToString() == "TableData")
                e.Cancel = true;
            else if (gvPath.FocusedColumn.FieldName == "SubfolderNameColumn")
                e.Cancel = !(bool)row["SubfolderIncludeColumn"];
        }

        private void view_CheckChanged(object sender, CheckChangedEventArgs e)
        {
            // Only unchecking is handled; checking a box needs no extra work.
            if (e.CheckState != CheckState.Unchecked)
                return;
            if (gvPath.FocusedColumn.FieldName == "SubfolderIncludeColumn")
            {
                var row = gvPath.GetDataRow(e.RowHandle);
                row["SubfolderIncludeColumn"] = false;
                // An unchecked row never keeps an empty subfolder name: the stored name for its
                // type from the group is put back.
                if (string.IsNullOrEmpty((string)row["SubfolderNameColumn"]))
                {
                    row["SubfolderNameColumn"] = localOptionGroup.FolderStructure[(string)row["TypeColumn"]].SubfolderName;
                }
                // Refreshes the check column's aggregate state and redraws, since the row was
                // changed in code.
                gvPath.UpdateCheckStates(gvPath.Columns["SubfolderIncludeColumn"]);
                gvPath.LayoutChanged();

            }
        }

        private void gvPath_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Cells[1] is the type cell. TableData rows are greyed in every column, matching the
            // editing lock in view_ShowingEditor.
            if (Equals(((GridCellInfo)e.Cell).RowInfo.Cells[1].CellValue, "TableData"))
            {
                ((GridCellInfo)e.Cell).Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.EvenCellTextInactive);
                return;
            }

            if (e.Column.FieldName != "SubfolderNameColumn")
                return;
            var row = gvPath.GetDataRow(e.RowHandle);
            if (row == null)
                return;
            // The subfolder name is greyed while its subfolder is excluded, the same state in
            // which view_ShowingEditor blocks editing it.
            if ( ! (bool)row["SubfolderIncludeColumn"])
                ((GridCellInfo) e.Cell).Appearance.ForeColor =
                    ServiceManager.VisualStyle.GetColor(SkinColors.EvenCellTextInactive);
        }

        private void view_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName != "SubfolderNameColumn")
                return;
            // Emptying a subfolder name switches the subfolder off and restores the group's stored
            // name. For example, clearing a type's name leaves that row unchecked and showing its
            // original subfolder name again.
            if (String.IsNullOrEmpty((string)e.Value))
            {
                var row = gvPath.GetDataRow(e.RowHandle);
                if (row == null)
                    return;
                row["SubfolderIncludeColumn"] = false;
                row["SubfolderNameColumn"] = localOptionGroup.FolderStructure[(string) row["TypeColumn"]].SubfolderName;
                
                gvPath.UpdateCheckStates(gvPath.Columns["SubfolderIncludeColumn"]);
                gvPath.LayoutChanged();

            }
        }

        private void gvPath_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            StringBuilder errorBuilder = new StringBuilder();
            int[] selectedRows = gvPath.GetSelectedRows();
            if (selectedRows == null || selectedRows.Length == 0)
                return;
            GridColumn column = gvPath.FocusedColumn;
            if (column.FieldName != "NameColumn" && column.FieldName != "SubfolderNameColumn")
                return;
            // The type comes from the first selected row, the same row view_ShowingEditor used to
            // allow the edit.
            string type = ((DataRowView)gvPath.GetRow(selectedRows[0])).Row["TypeColumn"].ToString();
            string value = (string) e.Value;
            // A file name is checked against the file-name set; a subfolder name is checked
            // against the path set plus the colon.
            var invalidChars = column.FieldName == "NameColumn"
                ? GetInvalidFileNameChars(value)
                : GetInvalidSubfolderChars(value);

            if (invalidChars.Any())
                errorBuilder.AppendFormat(Resources.NameContainsInvalidCharacters, string.Join(" ", invalidChars)).AppendLine();

            // Literal checks apply only to the file name template; a null result from the group
            // means there are no bad literals.
            if (column.FieldName == "NameColumn")
            {
                var invalidLiterals =localOptionGroup.GetSubfolderNameInvalidLiterals(type, value);
                if ( invalidLiterals != null)
                    errorBuilder.AppendFormat(Resources.NameContainsInvalidLiterals, string.Join(" ", invalidLiterals)).AppendLine();
            }

            // Whitespace-only text is also rejected. All messages are collected one per line so
            // that the user sees every problem at once.
            if (string.IsNullOrWhiteSpace(value))
                errorBuilder.Append(Resources.NameCannotBeEmpty);

            if (errorBuilder.Length > 0)
            {
                // Setting Valid to false keeps the editor open and shows the collected text.
                e.Valid = false;
                e.ErrorText = errorBuilder.ToString();
            }
        }
        #endregion

        #region Cleaning Up

        /// <summary>
        /// Releases the unmanaged resources used by the control and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><b>true</b> to release both managed and unmanaged resources; <b>false</b> to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeLocalization()
        {
            // Runs after InitializeComponent, so these resource captions replace the designer's
            // literal captions.
            this.clInclude.Caption = Resources.ScriptsFolderStructureOptionsControl_clInclude_Caption;
            this.clType.Caption = Resources.ScriptsFolderStructureOptionsControl_clType_Caption;
            this.clSubfolderInclude.Caption = Resources.ScriptsFolderStructureOptionsControl_clSubfolderInclude_Caption;
            this.clSubfolderName.Caption = Resources.ScriptsFolderStructureOptionsControl_clSubfolderName_Caption;
            this.clName.Caption = Resources.ScriptsFolderStructureOptionsControl_clName_Caption;
            this.clExtension.Caption = Resources.ScriptsFolderStructureOptionsControl_clExtension_Caption;
            this.lbDescription.Text = Resources.ScriptsFolderStructureOptionsControl_lbDescription_Text;
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScriptsFolderStructureOptionsControl));
            this.repositoryItemName = new RepositoryItemImageComboBox();
            this.clInclude = new DataColumn();
            this.clType = new DataColumn();
            this.clSubfolderInclude = new DataColumn();
            this.clSubfolderName = new DataColumn();
            this.clName = new DataColumn();
            this.clExtension = new DataColumn();
            this.tlpLayout = new TableLayoutPanel();
            this.lbDescription = new LabelControl();
            this.gcPath = new CustomGridControl();
            this.dtData = new System.Data.DataTable();
            this.gvPath = new CheckColumnGridView();
            ((ISupportInitialize)(this.repositoryItemName)).BeginInit();
            this.tlpLayout.SuspendLayout();
            ((ISupportInitialize)(this.gcPath)).BeginInit();
            ((ISupportInitialize)(this.dtData)).BeginInit();
            ((ISupportInitialize)(this.gvPath)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemName
            // 
            this.repositoryItemName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemName.Name = "repositoryItemName";
            // 
            // clInclude
            // 
            this.clInclude.Caption = "Include";
            this.clInclude.DataType = typeof(bool);
            // 
            // clType
            // 
            this.clType.Caption = "Type";
            this.clType.ReadOnly = true;
            // 
            // clSubfolderInclude
            // 
            this.clSubfolderInclude.Caption = "Include subfolder";
            this.clSubfolderInclude.DataType = typeof(bool);
            // 
            // clSubfolderName
            // 
            this.clSubfolderName.Caption = "Subfolder name";
            // 
            // clName
            // 
            this.clName.Caption = "Name";
            // 
            // clExtension
            // 
            this.clExtension.Caption = "Extension";
            this.clExtension.ReadOnly = true;
            // 
            // tlpLayout
            // 
            this.tlpLayout.ColumnCount = 1;
            this.tlpLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpLayout.Controls.Add(this.lbDescription, 0, 0);
            this.tlpLayout.Controls.Add(this.gcPath, 0, 1);
            this.tlpLayout.Dock = DockStyle.Fill;
            this.tlpLayout.Location = new Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 2;
            this.tlpLayout.RowStyles.Add(new RowStyle());
            this.tlpLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpLayout.Size = new Size(420, 291);
            this.tlpLayout.TabIndex = 0;
            // 
            // lbDescription
            // 
            this.lbDescription.AllowHtmlString = true;
            this.lbDescription.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lbDescription.LineLocation = LineLocation.Bottom;
            this.lbDescription.LineVisible = true;
            this.lbDescription.Location = new Point(0, 0);
            this.lbDescription.Margin = new Padding(0, 0, 0, 8);
            this.lbDescription.Name = "lbDescription";
            this.lbDescription.Size = new Size(420, 42);
            this.lbDescription.TabIndex = 0;
            this.lbDescription.Text = "Specify a structure for scripts folder and a file names templates. This mapping " 
            + "configuration will be used by schema comparison and source control by default." 
            + "\r\nAvailable literals: <b>$database$</b>, <b>$schema$</b>, <b>$object$</b>, <b>$type$</b>.";
            // 
            // gcPath
            // 
            this.gcPath.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gcPath.CurrentPageOffset = 0;
            this.gcPath.DataSource = this.dtData;
            this.gcPath.EditImmediatelly = false;
            this.gcPath.Location = new Point(0, 50);
            this.gcPath.MainView = this.gvPath;
            this.gcPath.Margin = new Padding(0);
            this.gcPath.Name = "gcPath";
            this.gcPath.PopupMenu = null;
            this.gcPath.Size = new Size(420, 241);
            this.gcPath.TabIndex = 2;
            this.gcPath.UseDisabledStatePainter = false;
            this.gcPath.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPath});
            // 
            // dtData
            // 
            this.dtData.Columns.AddRange(new[] {
            this.clInclude,
            this.clType,
            this.clSubfolderInclude,
            this.clSubfolderName,
            this.clName,
            this.clExtension});
            // 
            // gvPath
            // 
            this.gvPath.AllowEditorNullInput = false;
            this.gvPath.AllowReorderingDuringCustomization = false;
            this.gvPath.AlwaysShowHint = true;
            this.gvPath.BestFitMaxColumnsCount = ((ushort) (0));
            this.gvPath.CustomizationHelpKeyword = "Devart.Shell.VisibleColumns";
            this.gvPath.DoubleClickSupressesClick = false;
            this.gvPath.GridControl = this.gcPath;
            this.gvPath.KeepSelection = false;
            this.gvPath.Name = "gvPath";
            this.gvPath.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvPath.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gvPath.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.Click;
            this.gvPath.OptionsCustomization.AllowColumnMoving = false;
            this.gvPath.OptionsCustomization.AllowFilter = false;
            this.gvPath.OptionsCustomization.AllowGroup = false;
            this.gvPath.OptionsMenu.EnableColumnMenu = false;
            this.gvPath.OptionsMenu.EnableFooterMenu = false;
            this.gvPath.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvPath.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvPath.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvPath.OptionsSelection.MultiSelect = true;
            this.gvPath.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gvPath.OptionsView.ShowGroupPanel = false;
            this.gvPath.OptionsView.ShowIndicator = false;
            this.gvPath.SimulateMultiCheck = true;
            this.gvPath.UseGdiPlusPainter = false;
            this.gvPath.CheckChanged += new EventHandler<CheckChangedEventArgs>(this.view_CheckChanged);
            this.gvPath.CustomDrawCell += new RowCellCustomDrawEventHandler(this.gvPath_CustomDrawCell);
            this.gvPath.ShowingEditor += new CancelEventHandler(this.view_ShowingEditor);
            this.gvPath.CellValueChanged += new CellValueChangedEventHandler(this.view_CellValueChanged);
            this.gvPath.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.gvPath_ValidatingEditor);
            // 
            // ScriptsFolderStructureOptionsControl
            // 
            this.Controls.Add(this.tlpLayout);
            this.Name = "ScriptsFolderStructureOptionsControl";
            this.Size = new Size(420, 291);
            ((ISupportInitialize)(this.repositoryItemName)).EndInit();
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            ((ISupportInitialize)(this.gcPath)).EndInit();
            ((ISupportInitialize)(this.dtData)).EndInit();
            ((ISupportInitialize)(this.gvPath)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Variables
        
        private TableLayoutPanel tlpLayout;
        private LabelControl lbDescription;
        private CustomGridControl gcPath;
        private CheckColumnGridView gvPath;
        /// <summary>
        /// Holds one row per type. Its column order is Include, Type, SubfolderInclude,
        /// SubfolderName, Name, Extension, and the index-1 lookups in the handlers depend on that
        /// order.
        /// </summary>
        private DataTable dtData;
        private RepositoryItemImageComboBox repositoryItemName;
        private DataColumn clInclude;
        private DataColumn clType;
        private DataColumn clSubfolderInclude;
        private DataColumn clSubfolderName;
        private DataColumn clName;
        private DataColumn clExtension;

        private System.ComponentModel.IContainer components;

        #endregion
    }
}
