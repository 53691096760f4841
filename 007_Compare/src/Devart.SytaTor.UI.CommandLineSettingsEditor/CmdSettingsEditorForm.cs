using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
  public class CmdSettingsEditorForm : SizeableDialog
  {
    private readonly TreeView tvAttributes = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true, Name = "tvAttributes" };
    private readonly TextBox tbCommandLine = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 96, ScrollBars = System.Windows.Forms.ScrollBars.Vertical, Name = "tbCommandLine" };
    private readonly CheckBox chkPause = new CheckBox { Dock = DockStyle.Bottom, Text = CompareSR.CmdSettingsEditorForm_chkPause_Text, Name = "chkPause" };
    private readonly Button btSave = new Button { Text = CompareSR.CmdSettingsEditorForm_btSave_Text, Name = "btSave" };
    private readonly Button btCopy = new Button { Text = CompareSR.CmdSettingsEditorForm_btCopy_Text, Name = "btCopy" };
    private readonly Button btClose = new Button { Text = CompareSR.CmdSettingsEditorForm_btClose_Text, Name = "btClose", DialogResult = DialogResult.Cancel };
    private string helpKeyword;
    private bool updating;

    public CmdSettingsEditorForm(IIocContainer container, int imageId, string caption)
    {
      Container = container;
      Text = caption;
      Name = "CmdSettingsEditorForm";
      Width = 560;
      Height = 480;
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
      buttons.Controls.AddRange(new Control[] { btClose, btCopy, btSave });
      Controls.Add(tvAttributes);
      Controls.Add(chkPause);
      Controls.Add(tbCommandLine);
      Controls.Add(buttons);
      CancelButton = btClose;
      tvAttributes.AfterCheck += OnAttributeCheck;
      tvAttributes.NodeMouseDoubleClick += OnAttributeDoubleClick;
      chkPause.CheckedChanged += (s, e) => { if (Builder != null) RefreshView(); };
      btSave.Click += OnSaveClick;
      btCopy.Click += (s, e) => Clipboard.SetText(CommandLineText);
    }

    public IIocContainer Container { get; private set; }

    public CmdEditorBuilder Builder { get; private set; }

    public string CommandLineText
    {
      get { return tbCommandLine.Text; }
    }

    protected override string HelpKeyword
    {
      get { return helpKeyword; }
    }

    public void SetHelpKeyword(string keyword)
    {
      helpKeyword = keyword;
    }

    public void Initialize(CmdEditorBuilder builder)
    {
      Builder = builder;
      tvAttributes.Nodes.Clear();
      AddNodes(tvAttributes.Nodes, builder.Attributes);
      tvAttributes.ExpandAll();
      RefreshView();
    }

    public void Initialize(Devart.SytaTor.SchemaTools.SchemaExportCmdEditorBuilder builder)
    {
      tvAttributes.Visible = chkPause.Visible = btSave.Visible = false;
      tbCommandLine.Text = builder.GetCmdText();
    }

    public void RefreshView()
    {
      updating = true;
      UpdateNodes(tvAttributes.Nodes);
      updating = false;
      Builder.Model.AttributesToEnabledStatus["pause"] = chkPause.Checked;
      tbCommandLine.Text = Builder.Model.GetCmdText();
    }

    private static void AddNodes(TreeNodeCollection nodes, IList<CmdAttributeViewModel> attributes)
    {
      foreach (CmdAttributeViewModel attribute in attributes)
      {
        TreeNode node = nodes.Add(attribute.Key, attribute.Name);
        node.Tag = attribute;
        node.ToolTipText = attribute.Description;
        AddNodes(node.Nodes, attribute.Children);
      }
    }

    private static void UpdateNodes(TreeNodeCollection nodes)
    {
      foreach (TreeNode node in nodes)
      {
        CmdAttributeViewModel attribute = (CmdAttributeViewModel)node.Tag;
        node.Checked = attribute.IsEnabled;
        object value = attribute.Value != null ? attribute.Value.Value : null;
        node.Text = value == null || value is bool ? attribute.Name : attribute.Name + ": " + value;
        node.ForeColor = attribute.IsAvailable ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.GrayText;
        UpdateNodes(node.Nodes);
      }
    }

    private void OnAttributeCheck(object sender, TreeViewEventArgs e)
    {
      if (updating)
        return;
      CmdAttributeViewModel attribute = (CmdAttributeViewModel)e.Node.Tag;
      if (e.Node.Checked && attribute.IsDialogInput && attribute.Value is CmdAttributeDialogValueViewModel && attribute.Value.Value == null
          && !((CmdAttributeDialogValueViewModel)attribute.Value).ShowDialog())
        attribute.IsEnabled = false;
      else
        attribute.IsEnabled = e.Node.Checked && attribute.IsAvailable;
      RefreshView();
    }

    private void OnAttributeDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      CmdAttributeDialogValueViewModel value = ((CmdAttributeViewModel)e.Node.Tag).Value as CmdAttributeDialogValueViewModel;
      if (value != null && value.ShowDialog())
        RefreshView();
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
      using (SaveFileDialog dialog = new SaveFileDialog { Filter = CompareSR.CmdSettingsEditorForm_SaveFilter, DefaultExt = "bat" })
      {
        if (dialog.ShowDialog(this) == DialogResult.OK)
          Builder.Model.Save(dialog.FileName);
      }
    }
  }
}
