using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.SchemaTools
{
  public class DdlOptionsPage : WizardPage
  {
    private readonly CheckedListBox options = new CheckedListBox { Name = "lbOptions", Dock = DockStyle.Fill, CheckOnClick = true };
    private readonly Label description = new Label { Name = "lbDescription", Dock = DockStyle.Top };

    public DdlOptionsPage(IWizard wizard)
      : base(wizard)
    {
      Controls.Add(options);
      Controls.Add(description);
      options.ItemCheck += (s, e) =>
      {
        if (!IsLoading)
          ((SchemaExportWizard)Wizard).Options.SetValue((string)options.Items[e.Index], e.NewValue == CheckState.Checked);
      };
    }

    protected override void LoadStateInternal(bool state)
    {
      description.Text = Description;
      IOptionGroup group = ((SchemaExportWizard)Wizard).Options;
      options.Items.Clear();
      if (group == null)
        return;
      foreach (string name in group.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(bool)).Select(p => p.Name).Where(group.IsOptionSupported))
        options.Items.Add(name, group.GetValue<bool>(name));
    }
  }
}
