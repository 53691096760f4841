using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Devart.Shell.Studio
{
  public class OptionsDialog : Form
  {
    private readonly StudioShell shell;
    private readonly Dictionary<string, IOptionPage> loadedPages = new Dictionary<string, IOptionPage>(StringComparer.OrdinalIgnoreCase);
    private readonly TreeView pagesTree;
    private readonly Panel pageHost;

    public OptionsDialog(StudioShell shell)
    {
      this.shell = shell;
      Name = "OptionsDialog";
      Text = "Options";
      StartPosition = FormStartPosition.CenterParent;
      ShowInTaskbar = false;
      MinimizeBox = false;
      MaximizeBox = false;
      ClientSize = new Size(760, 520);
      pagesTree = new TreeView { Name = "tvPages", Dock = DockStyle.Left, Width = 200, HideSelection = false };
      pagesTree.AfterSelect += (s, e) => ShowPage(e.Node.Tag as string);
      pageHost = new Panel { Name = "pnlPage", Dock = DockStyle.Fill, Padding = new Padding(8) };
      Button okButton = new Button { Name = "btOk", Text = "OK", Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
      Button cancelButton = new Button { Name = "btCancel", Text = "Cancel", Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
      okButton.Click += (s, e) => ApplyAll();
      cancelButton.Click += (s, e) => DiscardAll();
      FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(4) };
      buttons.Controls.Add(cancelButton);
      buttons.Controls.Add(okButton);
      Controls.Add(pageHost);
      Controls.Add(pagesTree);
      Controls.Add(buttons);
      AcceptButton = okButton;
      CancelButton = cancelButton;
      FillTree();
    }

    public IOptionPage ActivePage { get; private set; }

    public void SelectPage(string id)
    {
      pagesTree.SelectedNode = pagesTree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).FirstOrDefault(n => string.Equals(n.Tag as string, id, StringComparison.OrdinalIgnoreCase));
    }

    private void FillTree()
    {
      var pages = shell.OptionPages.Keys
        .Select(id => new { Id = id, Category = GetMetadata(id, "Category") as string ?? string.Empty, Name = GetPageName(id), Order = GetMetadata(id, "Order") as int? ?? 0 })
        .OrderBy(p => p.Order).ThenBy(p => p.Name);
      foreach (var category in pages.GroupBy(p => p.Category))
      {
        TreeNode categoryNode = pagesTree.Nodes.Add(category.Key);
        foreach (var page in category)
          categoryNode.Nodes.Add(new TreeNode(page.Name) { Tag = page.Id });
      }
      pagesTree.ExpandAll();
      if (pagesTree.Nodes.Count > 0 && pagesTree.Nodes[0].Nodes.Count > 0)
        pagesTree.SelectedNode = pagesTree.Nodes[0].Nodes[0];
    }

    private object GetMetadata(string id, string name)
    {
      IDictionary<string, object> metadata;
      object value;
      return shell.OptionPageMetadata.TryGetValue(id, out metadata) && metadata.TryGetValue(name, out value) ? value : null;
    }

    private string GetPageName(string id)
    {
      string name = GetMetadata(id, "Name") as string ?? id;
      Type resource = GetMetadata(id, "Resource") as Type;
      PropertyInfo property = resource == null ? null : resource.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
      return property != null && property.PropertyType == typeof(string) ? (string)property.GetValue(null, null) : name;
    }

    private void ShowPage(string id)
    {
      if (id == null)
        return;
      IOptionPage page;
      if (!loadedPages.TryGetValue(id, out page))
      {
        page = shell.OptionPages[id]();
        page.LoadToControls();
        loadedPages[id] = page;
      }
      Control control = (Control)page;
      control.Dock = DockStyle.Fill;
      pageHost.Controls.Clear();
      pageHost.Controls.Add(control);
      ActivePage = page;
    }

    private void ApplyAll()
    {
      foreach (KeyValuePair<string, IOptionPage> page in loadedPages)
      {
        if (!page.Value.ValidateControls() || !page.Value.BeforeApplyChanges(this))
        {
          SelectPage(page.Key);
          return;
        }
      }
      foreach (IOptionPage page in loadedPages.Values)
        page.ApplyChanges();
      DialogResult = DialogResult.OK;
    }

    private void DiscardAll()
    {
      if (loadedPages.Values.Any(page => !page.BeforeDiscardChanges(this)))
        return;
      foreach (IOptionPage page in loadedPages.Values)
        page.DiscardChanges();
      DialogResult = DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        pageHost.Controls.Clear();
        foreach (IOptionPage page in loadedPages.Values)
          ((Control)page).Dispose();
        loadedPages.Clear();
      }
      base.Dispose(disposing);
    }
  }
}
