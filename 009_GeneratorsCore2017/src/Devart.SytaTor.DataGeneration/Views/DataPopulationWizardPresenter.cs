using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Views
{
  public class DataPopulationWizardPresenter
  {
    public DataPopulationWizardPresenter(IIocContainer container)
    {
      Devart.Guard.ArgumentNotNull(container, "container");
      Container = container;
    }

    public IIocContainer Container { get; private set; }

    public DgDocument Document { get; set; }

    public DgDataSynchronizationOptions SynchronizationOptions { get; set; }

    public IDataConnectionSupport DataConnectionSupport
    {
      get
      {
        DgSettings settings = Document.Settings;
        if (settings.ConnectionSupport == null)
          settings.ConnectionSupport = new DataConnectionSupport(Document.Provider, Document.ConnectionString);
        return settings.ConnectionSupport;
      }
    }

    public IList<DgTable> GetDataGenerationTables()
    {
      return Document.Tables;
    }

    public void ResetGenerationPlan()
    {
    }
  }
}
