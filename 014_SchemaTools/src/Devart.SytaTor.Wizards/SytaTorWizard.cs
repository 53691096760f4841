using System;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Wizards
{
  public class SytaTorWizard : Wizard
  {
    private int connectionTrackingSuppressed;
    private readonly IIocContainer container;

    public SytaTorWizard()
    {
    }

    public SytaTorWizard(IIocContainer container)
    {
      this.container = container;
    }

    public Guid Provider { get; protected set; }

    public virtual IDataConnectionSupport ConnectionSupport { get; set; }

    public override void SetProperty(string propertyName, object value)
    {
      if (propertyName == "ConnectionSupport")
        ConnectionSupport = (IDataConnectionSupport)value;
      else
        base.SetProperty(propertyName, value);
    }

    public bool IsConnectionTrackingSuppressed
    {
      get { return connectionTrackingSuppressed > 0; }
    }

    public IIocContainer Container
    {
      get { return container ?? ServiceManager.GetContainer(Provider) ?? ServiceManager.GetService<IIocContainer>(); }
    }

    protected void RegisterPage(Type pageType, string id, string caption, string description, string helpKeyword)
    {
      WizardPage page = CreatePage(pageType, id);
      if (page == null)
        return;
      page.Text = caption;
      page.Description = description;
      page.HelpKeyword = helpKeyword;
      AddPage(page);
    }

    protected virtual WizardPage CreatePage(Type pageType, string id)
    {
      WizardPage page = (WizardPage)Activator.CreateInstance(pageType, this);
      page.Id = id;
      return page;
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
