using System;
using System.Linq;
using System.Reflection;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.DataGeneration
{
  public abstract class DgModule : IModuleBase
  {
    protected DgModule(Guid providerId)
    {
      ProviderId = providerId;
    }

    public Guid ProviderId { get; private set; }

    public bool IsAttached { get; private set; }

    public virtual void Attach(IShellIntegration shellIntegration)
    {
      IIocContainerBuilder builder = ((IIocContainerBuilder)ServiceManager.GetService<IIocContainer>()).CreateContainer(ProviderId);
      foreach (Type type in GetModuleTypes().Where(t => typeof(IIocModuleRegistration).IsAssignableFrom(t) && t.IsDefined(typeof(IocRegistrationAttribute), false)))
        ((IIocModuleRegistration)Activator.CreateInstance(type)).Register(builder);
      IsAttached = true;
    }

    private Type[] GetModuleTypes()
    {
      Type[] types = MiscUtils.GetLoadableTypes(GetType().Assembly);
      return types.Where(t => t.Namespace == GetType().Namespace).ToArray();
    }

    public virtual void Detach()
    {
      IsAttached = false;
    }
  }
}
