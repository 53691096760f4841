/*
 * Hosts a page of DevExpress editors for choosing the HTML comparison report's output file and
 * what the report contains, each editor bound by name to a property of a
 * SchemaComparisonReportHtmlViewModel. The constructor builds the controls and then swaps in
 * localized captions. SetViewModel must be called after construction to attach the bindings and
 * fill the path box's first button caption. That caption is the model's FileExtension, prefixed by
 * a current timestamp when the timestamp box is checked, and is recomputed whenever that box
 * changes. The browse handler writes the chosen path back without its extension, so the caption
 * carries the ending.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Report;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.Compare.UI.Dialogs
{
    internal class SchemaHtmlReportOptionsPage: ScalableControl
    {
        DevExpress.XtraEditors.CheckEdit chkAppendTimestamp;
        System.Windows.Forms.TableLayoutPanel tlpPathPanel;
        DevExpress.XtraEditors.LabelControl lbPath;
        DevExpress.XtraEditors.ButtonEdit edPath;
        DevExpress.XtraEditors.LabelControl lbAllowDataEditing;
        DevExpress.XtraEditors.CheckEdit rbIncludeAll;
        DevExpress.XtraEditors.CheckEdit rbIncludeSelected;
        DevExpress.XtraEditors.CheckEdit rbIncludeObjectsWithDiff;
        DevExpress.XtraEditors.CheckEdit rbIncludeFiltered;
        DevExpress.XtraEditors.LabelControl lblScriptDiffsStyle;
        DevExpress.XtraEditors.CheckEdit chkViewReport;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        DevExpress.XtraEditors.LabelControl lblOptions;
        DevExpress.XtraEditors.CheckEdit chkCompareAndSyncOptions;
        DevExpress.XtraEditors.CheckEdit chkWarnings;
        DevExpress.XtraEditors.CheckEdit chkScripts;
        DevExpress.XtraEditors.CheckEdit chkRemovedAddedLines;
        DevExpress.XtraEditors.CheckEdit chkCrossedOutWords;
        /// <summary>
        /// Set only by SetViewModel; UpdateFileNameSuffix reads FileExtension from it, so it must
        /// be assigned before that method runs.
        /// </summary>
        SchemaComparisonReportHtmlViewModel viewModel;

        public SchemaHtmlReportOptionsPage()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, because it overwrites the designer's captions with
            // resource strings; in the other order the designer text would remain.
            this.InitializeLocalization();
        }

        public void SetViewModel(SchemaComparisonReportHtmlViewModel model)
        {
            // Assigned before any binding, because binding chkAppendTimestamp can raise
            // CheckedChanged, whose handler reads viewModel.
            viewModel = model;
            
            this.edPath.DataBindings.Add("Text", model, "FileName", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkAppendTimestamp.DataBindings.Add("Checked", model, "AppendTimeStamp", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkViewReport.DataBindings.Add("Checked", model, "ViewReportOnCompletion", false, DataSourceUpdateMode.OnPropertyChanged);
            // The four include radios use the default update mode (OnValidation), so the model
            // changes when the control validates rather than on each click, unlike the
            // OnPropertyChanged bindings around them.
            this.rbIncludeAll.DataBindings.Add("Checked", model, "IncludeAllObjects");
            this.rbIncludeObjectsWithDiff.DataBindings.Add("Checked", model, "IncludeWithDiffObjects");
            this.rbIncludeSelected.DataBindings.Add("Checked", model, "IncludeSelectedForSynchronization");
            this.rbIncludeFiltered.DataBindings.Add("Checked", model, "IncludeFiltered");
            this.chkCompareAndSyncOptions.DataBindings.Add("Checked", model, "IncludeComparissionSettings", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkWarnings.DataBindings.Add("Checked", model, "IncludeWarnings", false, DataSourceUpdateMode.OnPropertyChanged);
            this.chkScripts.DataBindings.Add("Checked", model, "IncludeScripts", false, DataSourceUpdateMode.OnPropertyChanged);

            // Only chkCrossedOutWords is bound to ScriptDiffsStyle; its Parse handler turns the
            // check state into the enum on the way back to the model.
            var scriptDiffsBinding = new Binding("Checked", model, "ScriptDiffsStyle", false, DataSourceUpdateMode.OnPropertyChanged);
            scriptDiffsBinding.Parse += this.OnScriptDiffsParse;
            this.chkCrossedOutWords.DataBindings.Add(scriptDiffsBinding);

            // Fills the suffix caption once the model exists, since the timestamp handler only
            // runs on later changes.
            this.UpdateFileNameSuffix();
        }

        void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.chkAppendTimestamp = new DevExpress.XtraEditors.CheckEdit();
            this.tlpPathPanel = new System.Windows.Forms.TableLayoutPanel();
            this.edPath = new DevExpress.XtraEditors.ButtonEdit();
            this.lbPath = new DevExpress.XtraEditors.LabelControl();
            this.chkViewReport = new DevExpress.XtraEditors.CheckEdit();
            this.lbAllowDataEditing = new DevExpress.XtraEditors.LabelControl();
            this.rbIncludeAll = new DevExpress.XtraEditors.CheckEdit();
            this.rbIncludeSelected = new DevExpress.XtraEditors.CheckEdit();
            this.rbIncludeObjectsWithDiff = new DevExpress.XtraEditors.CheckEdit();
            this.rbIncludeFiltered = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.chkRemovedAddedLines = new DevExpress.XtraEditors.CheckEdit();
            this.chkCrossedOutWords = new DevExpress.XtraEditors.CheckEdit();
            this.lblScriptDiffsStyle = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblOptions = new DevExpress.XtraEditors.LabelControl();
            this.chkCompareAndSyncOptions = new DevExpress.XtraEditors.CheckEdit();
            this.chkWarnings = new DevExpress.XtraEditors.CheckEdit();
            this.chkScripts = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp.Properties)).BeginInit();
            this.tlpPathPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewReport.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeSelected.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeObjectsWithDiff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeFiltered.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkRemovedAddedLines.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCrossedOutWords.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCompareAndSyncOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarnings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScripts.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkAppendTimestamp
            // 
            this.tlpPathPanel.SetColumnSpan(this.chkAppendTimestamp, 2);
            this.chkAppendTimestamp.Location = new System.Drawing.Point(0, 53);
            this.chkAppendTimestamp.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.chkAppendTimestamp.Name = "chkAppendTimestamp";
            this.chkAppendTimestamp.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkAppendTimestamp.Properties.AutoWidth = true;
            this.chkAppendTimestamp.Properties.Caption = "App&end <b>timestamp</b> to the file name";
            this.chkAppendTimestamp.Size = new System.Drawing.Size(202, 19);
            this.chkAppendTimestamp.TabIndex = 1;
            this.chkAppendTimestamp.CheckedChanged += this.OnAppendTimestampCheckedChanged;
            // 
            // tlpPathPanel
            // 
            this.tlpPathPanel.ColumnCount = 2;
            this.tlpPathPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpPathPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPathPanel.Controls.Add(this.lbPath, 0, 0);
            this.tlpPathPanel.Controls.Add(this.edPath, 0, 1);
            this.tlpPathPanel.Controls.Add(this.chkAppendTimestamp, 0, 2);
            this.tlpPathPanel.Controls.Add(this.chkViewReport, 0, 3);
            this.tlpPathPanel.Controls.Add(this.lbAllowDataEditing, 0, 4);
            this.tlpPathPanel.Controls.Add(this.rbIncludeAll, 0, 5);
            this.tlpPathPanel.Controls.Add(this.rbIncludeFiltered, 0, 6);
            this.tlpPathPanel.Controls.Add(this.rbIncludeSelected, 0, 8);
            this.tlpPathPanel.Controls.Add(this.rbIncludeObjectsWithDiff, 0, 7);
            this.tlpPathPanel.Controls.Add(this.tableLayoutPanel1, 1, 9);
            this.tlpPathPanel.Controls.Add(this.tableLayoutPanel2, 0, 9);
            this.tlpPathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpPathPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpPathPanel.Name = "tlpPathPanel";
            this.tlpPathPanel.RowCount = 10;
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpPathPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpPathPanel.Size = new System.Drawing.Size(379, 370);
            this.tlpPathPanel.TabIndex = 3;
            // 
            // edPath
            // 
            this.edPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpPathPanel.SetColumnSpan(this.edPath, 2);
            this.edPath.Location = new System.Drawing.Point(0, 17);
            this.edPath.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.edPath.Name = "edPath";
            this.edPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(ButtonPredefines.Glyph, "", -1, false, true, false, ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edPath.Size = new System.Drawing.Size(379, 20);
            this.edPath.TabIndex = 0;
            this.edPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnPathButtonClick);
            // 
            // lbPath
            // 
            this.lbPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lbPath.Location = new System.Drawing.Point(0, 0);
            this.lbPath.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lbPath.Name = "lbPath";
            this.lbPath.Size = new System.Drawing.Size(20, 13);
            this.lbPath.TabIndex = 5;
            this.lbPath.Text = "File:";
            // 
            // chkViewReport
            // 
            this.tlpPathPanel.SetColumnSpan(this.chkViewReport, 2);
            this.chkViewReport.Location = new System.Drawing.Point(0, 80);
            this.chkViewReport.Margin = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.chkViewReport.Name = "chkViewReport";
            this.chkViewReport.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkViewReport.Properties.AutoWidth = true;
            this.chkViewReport.Properties.Caption = "<b>&View</b> report on the completion";
            this.chkViewReport.Size = new System.Drawing.Size(169, 19);
            this.chkViewReport.TabIndex = 2;
            // 
            // lbAllowDataEditing
            // 
            this.lbAllowDataEditing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lbAllowDataEditing.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAllowDataEditing.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.tlpPathPanel.SetColumnSpan(this.lbAllowDataEditing, 2);
            this.lbAllowDataEditing.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lbAllowDataEditing.LineVisible = true;
            this.lbAllowDataEditing.Location = new System.Drawing.Point(0, 115);
            this.lbAllowDataEditing.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.lbAllowDataEditing.Name = "lbAllowDataEditing";
            this.lbAllowDataEditing.Size = new System.Drawing.Size(379, 13);
            this.lbAllowDataEditing.TabIndex = 18;
            this.lbAllowDataEditing.Text = "Include";
            // 
            // rbIncludeAll
            // 
            this.tlpPathPanel.SetColumnSpan(this.rbIncludeAll, 2);
            this.rbIncludeAll.EditValue = true;
            this.rbIncludeAll.Location = new System.Drawing.Point(8, 136);
            this.rbIncludeAll.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.rbIncludeAll.Name = "rbIncludeAll";
            this.rbIncludeAll.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.rbIncludeAll.Properties.AutoWidth = true;
            this.rbIncludeAll.Properties.Caption = "<b>&All</b> objects";
            this.rbIncludeAll.Properties.CheckStyle = CheckStyles.Radio;
            this.rbIncludeAll.Properties.RadioGroupIndex = 0;
            this.rbIncludeAll.Size = new System.Drawing.Size(73, 19);
            this.rbIncludeAll.TabIndex = 3;
            // 
            // rbIncludeSelected
            // 
            this.tlpPathPanel.SetColumnSpan(this.rbIncludeSelected, 2);
            this.rbIncludeSelected.Location = new System.Drawing.Point(8, 190);
            this.rbIncludeSelected.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.rbIncludeSelected.Name = "rbIncludeSelected";
            this.rbIncludeSelected.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.rbIncludeSelected.Properties.AutoWidth = true;
            this.rbIncludeSelected.Properties.Caption = "Objects <b>selected</b> &for synchronization";
            this.rbIncludeSelected.Properties.CheckStyle = CheckStyles.Radio;
            this.rbIncludeSelected.Properties.RadioGroupIndex = 0;
            this.rbIncludeSelected.Size = new System.Drawing.Size(197, 19);
            this.rbIncludeSelected.TabIndex = 5;
            this.rbIncludeSelected.TabStop = false;
            // 
            // rbIncludeObjectsWithDiff
            // 
            this.tlpPathPanel.SetColumnSpan(this.rbIncludeObjectsWithDiff, 2);
            this.rbIncludeObjectsWithDiff.Location = new System.Drawing.Point(8, 163);
            this.rbIncludeObjectsWithDiff.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.rbIncludeObjectsWithDiff.Name = "rbIncludeObjectsWithDiff";
            this.rbIncludeObjectsWithDiff.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.rbIncludeObjectsWithDiff.Properties.AutoWidth = true;
            this.rbIncludeObjectsWithDiff.Properties.Caption = "Objects &with <b>differences</b>";
            this.rbIncludeObjectsWithDiff.Properties.CheckStyle = CheckStyles.Radio;
            this.rbIncludeObjectsWithDiff.Properties.RadioGroupIndex = 0;
            this.rbIncludeObjectsWithDiff.Size = new System.Drawing.Size(139, 19);
            this.rbIncludeObjectsWithDiff.TabIndex = 4;
            this.rbIncludeObjectsWithDiff.TabStop = false;
            // 
            // rbIncludeFiltered
            // 
            this.rbIncludeFiltered.EditValue = true;
            this.rbIncludeFiltered.Location = new System.Drawing.Point(8, 136);
            this.rbIncludeFiltered.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.rbIncludeFiltered.Name = "rbIncludeFiltered";
            this.rbIncludeFiltered.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.rbIncludeFiltered.Properties.AutoWidth = true;
            this.rbIncludeFiltered.Properties.Caption = "<b>&Filtered</b> objects";
            this.rbIncludeFiltered.Properties.CheckStyle = CheckStyles.Radio;
            this.rbIncludeFiltered.Properties.RadioGroupIndex = 0;
            this.rbIncludeFiltered.Size = new System.Drawing.Size(73, 19);
            this.rbIncludeFiltered.TabIndex = 6;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblScriptDiffsStyle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkRemovedAddedLines, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkCrossedOutWords, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(215, 209);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(16, 0, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(164, 161);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // chkRemovedAddedLines
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkRemovedAddedLines, 2);
            this.chkRemovedAddedLines.EditValue = true;
            this.chkRemovedAddedLines.Location = new System.Drawing.Point(8, 37);
            this.chkRemovedAddedLines.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkRemovedAddedLines.Name = "chkRemovedAddedLines";
            this.chkRemovedAddedLines.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkRemovedAddedLines.Properties.AutoWidth = true;
            this.chkRemovedAddedLines.Properties.Caption = "<b>Removed-added</b> &lines";
            this.chkRemovedAddedLines.Properties.CheckStyle = CheckStyles.Radio;
            this.chkRemovedAddedLines.Properties.RadioGroupIndex = 0;
            this.chkRemovedAddedLines.Size = new System.Drawing.Size(125, 19);
            this.chkRemovedAddedLines.TabIndex = 25;
            // 
            // chkCrossedOutWords
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.chkCrossedOutWords, 2);
            this.chkCrossedOutWords.Location = new System.Drawing.Point(8, 64);
            this.chkCrossedOutWords.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkCrossedOutWords.Name = "chkCrossedOutWords";
            this.chkCrossedOutWords.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkCrossedOutWords.Properties.AutoWidth = true;
            this.chkCrossedOutWords.Properties.Caption = "<b>Crossed o&ut</b> words";
            this.chkCrossedOutWords.Properties.CheckStyle = CheckStyles.Radio;
            this.chkCrossedOutWords.Properties.RadioGroupIndex = 0;
            this.chkCrossedOutWords.Size = new System.Drawing.Size(112, 19);
            this.chkCrossedOutWords.TabIndex = 24;
            this.chkCrossedOutWords.TabStop = false;
            // 
            // lblScriptDiffsStyle
            // 
            this.lblScriptDiffsStyle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblScriptDiffsStyle.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblScriptDiffsStyle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblScriptDiffsStyle.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lblScriptDiffsStyle.LineVisible = true;
            this.lblScriptDiffsStyle.Location = new System.Drawing.Point(0, 16);
            this.lblScriptDiffsStyle.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.lblScriptDiffsStyle.Name = "lblScriptDiffsStyle";
            this.lblScriptDiffsStyle.Size = new System.Drawing.Size(172, 13);
            this.lblScriptDiffsStyle.TabIndex = 22;
            this.lblScriptDiffsStyle.Text = "Script Diffs Style";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.lblOptions, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.chkCompareAndSyncOptions, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.chkWarnings, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.chkScripts, 0, 3);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 209);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(207, 161);
            this.tableLayoutPanel2.TabIndex = 23;
            // 
            // lblOptions
            // 
            this.lblOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblOptions.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOptions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOptions.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
            this.lblOptions.LineVisible = true;
            this.lblOptions.Location = new System.Drawing.Point(0, 16);
            this.lblOptions.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(207, 13);
            this.lblOptions.TabIndex = 21;
            this.lblOptions.Text = "Options";
            // 
            // chkCompareAndSyncOptions
            // 
            this.chkCompareAndSyncOptions.Location = new System.Drawing.Point(8, 37);
            this.chkCompareAndSyncOptions.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkCompareAndSyncOptions.Name = "chkCompareAndSyncOptions";
            this.chkCompareAndSyncOptions.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkCompareAndSyncOptions.Properties.AutoWidth = true;
            this.chkCompareAndSyncOptions.Properties.Caption = "<b>C&ompare and sync</b> options";
            this.chkCompareAndSyncOptions.Size = new System.Drawing.Size(149, 19);
            this.chkCompareAndSyncOptions.TabIndex = 6;
            // 
            // chkWarnings
            // 
            this.chkWarnings.Location = new System.Drawing.Point(8, 64);
            this.chkWarnings.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkWarnings.Name = "chkWarnings";
            this.chkWarnings.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkWarnings.Properties.AutoWidth = true;
            this.chkWarnings.Properties.Caption = "<b>War&nings</b>";
            this.chkWarnings.Size = new System.Drawing.Size(67, 19);
            this.chkWarnings.TabIndex = 7;
            // 
            // chkScripts
            // 
            this.chkScripts.Location = new System.Drawing.Point(8, 91);
            this.chkScripts.Margin = new System.Windows.Forms.Padding(8, 8, 0, 0);
            this.chkScripts.Name = "chkScripts";
            this.chkScripts.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            this.chkScripts.Properties.AutoWidth = true;
            this.chkScripts.Properties.Caption = "<b>&Deployment</b> script";
            this.chkScripts.Size = new System.Drawing.Size(108, 19);
            this.chkScripts.TabIndex = 8;
            // 
            // SchemaHtmlReportOptionsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpPathPanel);
            this.Name = "SchemaHtmlReportOptionsPage";
            this.Size = new System.Drawing.Size(379, 370);
            ((System.ComponentModel.ISupportInitialize)(this.chkAppendTimestamp.Properties)).EndInit();
            this.tlpPathPanel.ResumeLayout(false);
            this.tlpPathPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkViewReport.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeSelected.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeObjectsWithDiff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbIncludeFiltered.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkRemovedAddedLines.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCrossedOutWords.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkCompareAndSyncOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWarnings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScripts.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        void InitializeLocalization()
        {
            this.chkAppendTimestamp.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkAppendTimestamp_Properties_Caption;
            this.lbPath.Text = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_lbPath_Text;
            this.chkViewReport.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkViewReport_Properties_Caption;
            this.lbAllowDataEditing.Text = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_lbAllowDataEditing_Text;
            this.rbIncludeAll.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_rbIncludeAll_Properties_Caption;
            this.rbIncludeSelected.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_rbIncludeSelected_Properties_Caption;
            this.rbIncludeObjectsWithDiff.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_rbIncludeObjectsWithDiff_Properties_Caption;
            this.chkRemovedAddedLines.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkRemovedAddedLines_Properties_Caption;
            this.chkCrossedOutWords.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkCrossedOutWords_Properties_Caption;
            this.lblScriptDiffsStyle.Text = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_lblScriptDiffsStyle_Text;
            this.lblOptions.Text = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_lblOptions_Text;
            this.chkCompareAndSyncOptions.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkCompareAndSyncOptions_Properties_Caption;
            this.chkWarnings.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkWarnings_Properties_Caption;
            this.chkScripts.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_chkScripts_Properties_Caption;
            this.rbIncludeFiltered.Properties.Caption = Devart.SytaTor.CompareRes.SchemaHtmlReportOptionsPage_rbIncludeFiltered_Properties_Caption;
        }

        /// <summary>
        /// Converts control-to-model values only: when the target is ScriptDiffs, true becomes
        /// DiffCrossedWithDiffRemovedAdded and false becomes NoDiffCrossedNoDiffRemovedAdded; any
        /// other target type is left unchanged.
        /// </summary>
        void OnScriptDiffsParse(object sender, ConvertEventArgs e)
        {
            if(e.DesiredType == typeof(ScriptDiffs))
                e.Value = (bool)e.Value ? ScriptDiffs.DiffCrossedWithDiffRemovedAdded : ScriptDiffs.NoDiffCrossedNoDiffRemovedAdded;
        }

        void OnPathButtonClick(object sender, ButtonPressedEventArgs e)
        {
            using(var fileDialog = new SaveFileDialog())
            {
                fileDialog.CheckFileExists = false;
                fileDialog.CheckPathExists = true;
                fileDialog.RestoreDirectory = true;
                // Environment variables are expanded so that a path such as %TEMP%\report yields a
                // real directory for InitialDirectory, while the file name below is taken from the
                // unexpanded text.
                string pathName = Environment.ExpandEnvironmentVariables(this.edPath.Text);

                // If the path is not valid, the dialog opens at its default location with no
                // preset name.
                if(FileUtils.IsFileOrFolderPathValid(pathName))
                {
                    fileDialog.InitialDirectory = Path.GetDirectoryName(pathName);
                    fileDialog.FileName = Path.GetFileName(this.edPath.Text);
                }

                fileDialog.Filter = Devart.Shell.GlossaryRes.HtmlFileFilter;

                // Strips the extension, so choosing C:\out\report.html stores C:\out\report; the
                // extension is shown by the suffix button instead.
                if(fileDialog.ShowDialog(this) == DialogResult.OK)
                    this.edPath.Text = fileDialog.FileName.Substring(0, fileDialog.FileName.Length - Path.GetExtension(fileDialog.FileName).Length);
            }
        }

        /// <summary>
        /// Builds the caption from "{0}" plus FileExtension. When the box is checked, {0} is
        /// "_yyyy-MM-dd_HH-mm-ss" in invariant culture, so digits and separators do not vary with
        /// locale; otherwise {0} is empty. The time is taken when this runs and is not refreshed
        /// until the next call.
        /// </summary>
        void UpdateFileNameSuffix()
        {
            this.edPath.Properties.Buttons[0].Caption = string.Format("{0}" + viewModel.FileExtension,
                this.chkAppendTimestamp.Checked ? DateTime.Now.ToString("_yyyy-MM-dd_HH-mm-ss", CultureInfo.InvariantCulture) : string.Empty);
        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent, so toggling the box shows or hides the
        /// timestamp in the caption at once.
        /// </summary>
        void OnAppendTimestampCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateFileNameSuffix();
        }
    }
}
