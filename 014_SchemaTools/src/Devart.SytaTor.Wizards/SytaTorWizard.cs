using System;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Wizards
{
  public class SytaTorWizard : Wizard
  {
    private int connectionTrackingSuppressed;

    public Guid Provider { get; protected set; }

    public IDataConnectionSupport ConnectionSupport { get; set; }

    public bool IsConnectionTrackingSuppressed
    {
      get { return connectionTrackingSuppressed > 0; }
    }

    protected IIocContainer Container
    {
      get { return ServiceManager.GetContainer(Provider) ?? ServiceManager.GetService<IIocContainer>(); }
    }

    public void SuppressConnectionTracking()
    {
      connectionTrackingSuppressed++;
    }

    public void ResumeConnectionTracking()
    {
      if (connectionTrackingSuppressed > 0)
        connectionTrackingSuppressed--;
    }
  }
}
