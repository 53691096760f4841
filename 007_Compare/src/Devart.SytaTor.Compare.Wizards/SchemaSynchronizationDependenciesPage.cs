using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
  public class SchemaSynchronizationDependenciesPage : WizardPage
  {
    private readonly SchemaSynchronizationWizard comparisonWizard;
    private readonly CheckedListBox lbDependencies;

    public SchemaSynchronizationDependenciesPage(IWizard wizard)
      : base(wizard)
    {
      comparisonWizard = (SchemaSynchronizationWizard)wizard;
      lbDependencies = new CheckedListBox { Name = "lbDependencies", Dock = DockStyle.Fill, CheckOnClick = true };
      lbDependencies.Format += (sender, e) => e.Value = GetText((SchemaComparisonObject)e.ListItem);
      Controls.Add(lbDependencies);
      Name = "SchemaSynchronizationDependenciesPage";
      Padding = new Padding(8);
    }

    public override void SaveState()
    {
      base.SaveState();
      for (int index = 0; index < lbDependencies.Items.Count; index++)
        ((SchemaComparisonObject)lbDependencies.Items[index]).IncludedAsDependency = lbDependencies.GetItemChecked(index);
    }

    protected override void LoadStateInternal(bool reload)
    {
      base.LoadStateInternal(reload);
      lbDependencies.Items.Clear();
      foreach (SchemaComparisonObject item in comparisonWizard.GetAdditionalDependencies())
        lbDependencies.Items.Add(item, item.IncludedAsDependency || comparisonWizard.IsDependencyCheckEnable(item));
    }

    private string GetText(SchemaComparisonObject item)
    {
      return item.Name + " (" + string.Join(", ", comparisonWizard.GetDependencyReasons(item).Values.Select(r => r.DependentObject.Name).Distinct()) + ")";
    }
  }
}
