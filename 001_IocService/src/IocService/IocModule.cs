/*
 * Keeps one assembly's pending registrations as type-name strings and turns them into Autofac
 * registrations on demand. IocContainer adds entries through AddRegistration and uses
 * IsServiceRegistered to find the module that declares a missing service. It then calls
 * UpdateContainer, which registers every entry in that container's native container: by type at
 * the root, keyed by the container id in a child, or by name. The entries can be written to and
 * read back from a binary cache.
 */
using Autofac;
using Autofac.Builder;
using Devart.Shell;
using Devart.Shell.BinaryIO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;

namespace Devart.Shell
{
  internal class IocModule : ICacheable
  {
    #region Cache

    [DebuggerDisplay("{Service}")]
    private class ComponentRegistrationInfo : ICacheable
    {
      public string Service { get; set; }

      public string ServiceName { get; set; }

      public string Component { get; set; }

      public bool IsSingletone { get; set; }

      #region ICacheable

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void SaveToCache(Stream stream)
      {
        BinaryStreamHelper.WriteString(stream, this.Service);
        BinaryStreamHelper.WriteString(stream, this.ServiceName);
        BinaryStreamHelper.WriteString(stream, this.Component);
        BinaryStreamHelper.WriteBool(stream, this.IsSingletone);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void LoadFromCache(Stream stream)
      {
        this.Service = BinaryStreamHelper.ReadString(stream);
        this.ServiceName = BinaryStreamHelper.ReadString(stream);
        this.Component = BinaryStreamHelper.ReadString(stream);
        this.IsSingletone = BinaryStreamHelper.ReadBool(stream);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public void DiscardLoadedData()
      {
      }

      #endregion
    }
    #endregion

    #region Own

    /// <summary>
    /// List of information about a registered components.
    /// </summary>
    private List<ComponentRegistrationInfo> registeredComponents;

    /// <summary>
    /// Recursion guard for UpdateContainer: a container is present while an update for it runs, and
    /// its value turns true once a nested update for it has finished.
    /// </summary>
    private Dictionary<IocContainer, bool> updatingContainers;

    private string m_Name;

    /// <summary>
    /// Default constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IocModule()
      : this(string.Empty)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IocModule(string name)
    {
      this.Name = name;
      this.registeredComponents = new List<ComponentRegistrationInfo>();
      this.updatingContainers = new Dictionary<IocContainer, bool>();
    }

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m_Name;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        this.m_Name = value;
      }
    }

    /// <summary>
    /// Appends without a duplicate check, so repeated calls produce repeated registrations when the
    /// module is pushed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddRegistration(Type service, Type component, bool isSingletone, string serviceName)
    {
      ComponentRegistrationInfo info = new ComponentRegistrationInfo()
      {
        Service = this.GetTypeString(service),
        ServiceName = serviceName,
        Component = this.GetTypeString(component),
        IsSingletone = isSingletone
      };
      this.registeredComponents.Add(info);
    }

    /// <summary>
    /// Names are compared as assembly-qualified strings, which include the assembly version. A null
    /// or empty name matches only unnamed entries, and any other name must match exactly and
    /// case-sensitively. For example, an entry named "main" is found by "main" but not by null or
    /// "Main".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsServiceRegistered(string service, string serviceName)
    {
      if (String.IsNullOrEmpty(serviceName))
      {
        return this.registeredComponents.FindIndex(delegate (ComponentRegistrationInfo component)
        {
          return component.Service == service && String.IsNullOrEmpty(component.ServiceName);
        }) >= 0;
      }
      else
      {
        return this.registeredComponents.FindIndex(delegate (ComponentRegistrationInfo component)
        {
          return component.Service == service && String.Equals(component.ServiceName, serviceName, StringComparison.Ordinal);
        }) >= 0;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsServiceRegistered(Type service)
    {
      return this.IsServiceRegistered(service, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsServiceRegistered(Type service, string serviceName)
    {
      return this.IsServiceRegistered(GetTypeString(service), serviceName);
    }

    /// <summary>
    /// Builds a fresh ContainerBuilder from all entries and applies it to the container's native
    /// container. The lock is re-entrant on one thread, so nested calls for the same container can
    /// occur. The outer call adds the container with false, registers everything, updates and then
    /// removes it. A nested call finds the container present, still updates, and then sets the flag
    /// to true, after which any further nested call leaves its loop at the first entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdateContainer(IocContainer container)
    {
      if (container == null)
        throw new ArgumentNullException("container");
      lock (updatingContainers)
      {
        ContainerBuilder updatedComponents = new ContainerBuilder();
        bool updateInProcess = false;
        if (!this.updatingContainers.ContainsKey(container))
          updatingContainers.Add(container, updateInProcess);
        else
          updateInProcess = true;
        foreach (ComponentRegistrationInfo componentInfo in this.registeredComponents)
        {
          // The stored name is resolved here, so the component's assembly must be loadable by now.
          Type componentType = Type.GetType(componentInfo.Component);
          IRegistrationBuilder<object, ConcreteReflectionActivatorData, SingleRegistrationStyle> registrationBuilder = 
            RegistrationExtensions.RegisterType(updatedComponents, componentType, container).ExternallyOwned();

          // When proxy object (EcoDevelopmentProxy) is creating in child container, 
          // then parent container receives notification about that through RegistrationNotFound event.
          // This callback cause that in parent container called HandleRegistrationNotFound, which will
          // try to update parent container with proxy, and this result in call RegistrationNotFound again.
          // To prevent infinite recursion this check has been added.
          if (updatingContainers[container])
            break;

          // If any invocation of registration will happening here, then infinite 
          // recursion will be happening (through invocation HandleRegistrationNotFound).
          // To prevent this recursion flag should be added to avoid this.
          Type serviceType = Type.GetType(componentInfo.Service);
          if (String.IsNullOrEmpty(componentInfo.ServiceName))
          {
            // only root container should have typed registration
            // all another containers must have named registration 
            // to resolve container specific services
            if (container.IsRoot)
              registrationBuilder = registrationBuilder.As(serviceType);
            else
              registrationBuilder = registrationBuilder.Keyed(container.Id, serviceType);
          }
          else
          {
            registrationBuilder = registrationBuilder.Named(componentInfo.ServiceName, serviceType);
          }
          if (componentInfo.IsSingletone)
            registrationBuilder.SingleInstance();
          else
            registrationBuilder.InstancePerDependency();
        }
        // A nested call always updates; the outer call updates only if no nested call has
        // finished.
        if (updateInProcess || updatingContainers[container] == false)
          updatedComponents.Update(container.NativeContainer);
        // Only the outer call removes the entry, so the guard holds until the outermost update
        // returns.
        if (updateInProcess)
          updatingContainers[container] = true;
        else
          updatingContainers.Remove(container);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetTypeString(Type t)
    {
      return t.AssemblyQualifiedName;
    }

    /// <summary>
    /// Records follow the name with no count in front of them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveToCache(Stream stream)
    {
      // Saving of module name
      BinaryStreamHelper.WriteString(stream, Name);
      foreach (ComponentRegistrationInfo componentInfo in this.registeredComponents)
      {
        componentInfo.SaveToCache(stream);
      }
    }

    /// <summary>
    /// Reads records until the stream ends, which is why IocContainer gives each module its own
    /// block. Records are appended to any already in the list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadFromCache(Stream stream)
    {
      this.Name = BinaryStreamHelper.ReadString(stream);
      while (stream.Position < stream.Length)
      {
        ComponentRegistrationInfo componentInfo = new ComponentRegistrationInfo();
        componentInfo.LoadFromCache(stream);
        this.registeredComponents.Add(componentInfo);
      }
    }

    /// <summary>
    /// Leaves the module with a null name and no entries, so IsServiceRegistered finds nothing in
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DiscardLoadedData()
    {
      this.Name = null;
      this.registeredComponents.Clear();
    }

    #endregion

  }
}
