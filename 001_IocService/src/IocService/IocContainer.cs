/*
 * Keeps a tree of dependency-injection containers over one shared Autofac container and defers
 * every registration until a lookup first misses. Register calls only record entries in
 * per-assembly IocModule objects. When Autofac reports a missing registration,
 * HandleRegistrationNotFound finds the module that declares the service and has it push its
 * entries into the shared container. The root registers services by type, while a child is told
 * apart by its Guid id used as an Autofac key, and Resolve and IsRegistered fall back to the
 * parent when a child has no match. A native container has to be assigned before resolving, and
 * the whole tree can be written to and rebuilt from a binary cache.
 */
using Autofac;
using Autofac.Core.Resolving;
using Devart.Shell.BinaryIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Devart.Shell
{
  /// <summary>
  /// Thrown by Resolve for Autofac resolution failures, with the Autofac exception kept as the
  /// inner exception; cancellations are rethrown unwrapped instead.
  /// </summary>
  [Serializable]
  public class ComponentNotRegisteredException : Exception
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ComponentNotRegisteredException()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ComponentNotRegisteredException(string message) : base(message)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ComponentNotRegisteredException(string message, Exception inner) : base(message, inner)
    {
    }

    /// <summary>
    /// Deserialization constructor, needed so the [Serializable] exception can be rebuilt from
    /// SerializationInfo.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ComponentNotRegisteredException(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
      : base(info, context)
    {
    }
  }

  public class IocContainer : ICacheable, IIocContainerBuilder, IIocContainer, IDisposable, IIocContainerHierarchyItem
  {
    #region Cache

    /// <summary>
    /// Null only for a root; IsRoot and every parent fallback in Resolve and IsRegistered depend on
    /// it.
    /// </summary>
    private IocContainer parentContainer;
    /// <summary>
    /// One Autofac container shared by the whole tree: AssignNativeContainer hands the same
    /// instance down to every child, and each node subscribes its own handler to it.
    /// </summary>
    private IContainer m_NativeContainer;

    /// <summary>
    /// List of modules that does not registered in native container (missed plugins).
    /// Used when protects IoC from failure when creating service object that absent at the moment (not loaded).
    /// </summary>
    private Dictionary<string, IocModule> missedModules;

    /// <summary>
    /// List of child containers with plugin dependencies.
    /// Key is container identifier.
    /// </summary>
    private Dictionary<Guid, IocContainer> childContainers;
    /// <summary>
    /// Guid.Empty for a root built by the default constructor. CreateContainer and
    /// RegisterContainer require children to have a non-empty id, and that id is the Autofac key of
    /// a child's unnamed registrations.
    /// </summary>
    private Guid id;

    private bool removeResolvedModule;

    /// <summary>
    /// Each module is emptied before the dictionary is cleared, so a module still referenced
    /// elsewhere is left with no entries and a null name.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearModules()
    {
      foreach (KeyValuePair<string, IocModule> item in missedModules)
      {
        item.Value.DiscardLoadedData();
      }
      missedModules.Clear();
    }

    /// <summary>
    /// Writes the id, then a count and one length-delimited block per module, then a count and one
    /// block per child, each child nesting its own subtree. Each item gets its own MemoryStream
    /// because IocModule writes no record count and reads records up to the end of its stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SaveToCache(Stream stream)
    {
      // Container ID
      BinaryStreamHelper.WriteGuid(stream, this.Id);

      // Missed modules
      BinaryStreamHelper.WriteInt32(stream, this.missedModules.Count);
      foreach (KeyValuePair<string, IocModule> pair in this.missedModules)
      {
        MemoryStream cache = new MemoryStream();
        pair.Value.SaveToCache(cache);
        BinaryStreamHelper.WriteStreamBlock(stream, cache);
      }

      // Child container registry
      BinaryStreamHelper.WriteInt32(stream, this.childContainers.Count);
      foreach (KeyValuePair<Guid, IocContainer> pair in this.childContainers)
      {
        MemoryStream cache = new MemoryStream();
        pair.Value.SaveToCache(cache);
        BinaryStreamHelper.WriteStreamBlock(stream, cache);
      }
    }

    /// <summary>
    /// Reads the SaveToCache layout in the same order and replaces both dictionaries rather than
    /// merging into them. If the cache holds any child, the native container must be assigned
    /// first, because AssignNativeContainer throws on null. A duplicate module name makes
    /// Dictionary.Add throw, while a duplicate child id overwrites the earlier child.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LoadFromCache(Stream stream)
    {
      // Container ID
      this.Id = BinaryStreamHelper.ReadGuid(stream);

      // Missed modules
      int missedModulesCount = BinaryStreamHelper.ReadInt32(stream);
      this.missedModules = new Dictionary<string, IocModule>(missedModulesCount);
      for (int i = 0; i < missedModulesCount; i++)
      {
        IocModule module = new IocModule();
        module.LoadFromCache(BinaryStreamHelper.ReadStreamBlock(stream));
        this.missedModules.Add(module.Name, module);
      }

      // Child containers
      int containersCount = BinaryStreamHelper.ReadInt32(stream);
      this.childContainers = new Dictionary<Guid, IocContainer>(containersCount);
      for (int i = 0; i < containersCount; i++)
      {
        IocContainer container = new IocContainer();
        // Assigned before the child loads, so the child's handler is subscribed and any
        // grandchildren it loads receive the same native container.
        container.AssignNativeContainer(this.m_NativeContainer);
        container.LoadFromCache(BinaryStreamHelper.ReadStreamBlock(stream));
        // The cache stores no parent link, so the tree is relinked here.
        container.parentContainer = this;
        this.childContainers[container.Id] = container;
      }
    }

    /// <summary>
    /// Empties modules and children recursively but keeps the native container, the id and the
    /// subscribed handler.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DiscardLoadedData()
    {
      ClearModules();
      foreach (KeyValuePair<Guid, IocContainer> pair in this.childContainers)
      {
        pair.Value.DiscardLoadedData();
      }
      childContainers.Clear();
    }

    #endregion

    #region Own

    /// <summary>
    /// Default constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IocContainer() : this(Guid.Empty, null)
    {
    }

    /// <summary>
    /// Creates a container with the given identifier and parent.
    /// </summary>
    /// <param name="containerId">Container identifier.</param>
    /// <param name="parentContainer">Parent container, can be null.</param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IocContainer(Guid containerId, IocContainer parentContainer)
    {
      this.Id = containerId;
      this.parentContainer = parentContainer;
      this.childContainers = new Dictionary<Guid, IocContainer>();
      this.missedModules = new Dictionary<string, IocModule>();
      // Defaults to true, so a module that has been pushed into the container is forgotten unless
      // a caller turns this off.
      this.RemoveResolvedModule = true;
    }

    public Guid Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.id;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      private set
      {
        this.id = value;
      }
    }

    public bool IsRoot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.parentContainer == null;
      }
    }

    public bool RemoveResolvedModule
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.removeResolvedModule;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        this.removeResolvedModule = value;
      }
    }

    public IContainer NativeContainer
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.m_NativeContainer;
      }
    }

    /// <summary>
    /// Builds an empty Autofac container; services then reach it only through modules pushed in by
    /// HandleRegistrationNotFound.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDefaultNativeContainer()
    {
      IContainer container = new ContainerBuilder().Build();
      AssignNativeContainer(container);
    }

    /// <summary>
    /// Subscribes this node's handler and then recurses, so the whole subtree shares one native
    /// container and every node listens for missing registrations.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AssignNativeContainer(IContainer nativeContainer)
    {
      if (nativeContainer == null)
        throw new ArgumentNullException("nativeContainer");
      this.m_NativeContainer = nativeContainer;
      ManageRegistrationNotFoundHandler(true);
      foreach (IocContainer child in this.childContainers.Values)
        child.AssignNativeContainer(nativeContainer);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ManageRegistrationNotFoundHandler(bool append)
    {
      if (this.m_NativeContainer == null)
        return;
      if (append)
        m_NativeContainer.GetRegistrationNotFoundSource().RegistrationNotFound += HandleRegistrationNotFound;
      else
        m_NativeContainer.GetRegistrationNotFoundSource().RegistrationNotFound -= HandleRegistrationNotFound;
    }

    /// <summary>
    /// Only records the registration. Entries are grouped by the full name of the component's
    /// assembly, and a module is created the first time an assembly is seen. For example, two
    /// components from the same assembly share one module and later reach Autofac together. Note
    /// that AddRegistration takes the service before the component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RegisterComponent(Type component, Type service, bool isSingletone, string serviceName)
    {
      if (service == null)
        throw new ArgumentNullException("service");
      if (component == null)
        throw new ArgumentNullException("component");
      IocModule module = null;
      string assemblyName = component.Assembly.FullName;
      if (!this.missedModules.TryGetValue(assemblyName, out module))
      {
        module = new IocModule(assemblyName);
        this.missedModules[assemblyName] = module;
      }
      module.AddRegistration(service, component, isSingletone, serviceName);
    }

    /// <summary>
    /// Wraps each argument, in order, as a SimpleParameter; a null array yields an empty list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerable<Autofac.Core.Parameter> GetArgumentsParameters(params object[] args)
    {
      List<Autofac.Core.Parameter> list = new List<Autofac.Core.Parameter>();
      if (args != null)
      {
        for (int i = 0; i < args.Length; i++)
          list.Add(new SimpleParameter(args[i]));
      }
      return list;
    }

    /// <summary>
    /// Every node in the tree runs this for the same shared container, so the key decides who
    /// responds. A string key means a named lookup, which any node whose modules declare that name
    /// can serve. Any other key is read as a Guid, with null mapped to Guid.Empty, and only the
    /// node with that id responds; by default that is the root. Only the first matching module is
    /// pushed, and setting Handled makes later handlers return at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void HandleRegistrationNotFound(object sender, RegistrationNotFoundEventArgs e)
    {
      if (e.Handled)
        return;
      string loadedModuleName = null;
      if (e.Key is string)
      {
        // Resolving named component
        string key = (string)e.Key;
        if (key != null)
        {
          foreach (KeyValuePair<string, IocModule> pair in this.missedModules)
          {
            IocModule item = pair.Value;
            if (item.IsServiceRegistered(e.Service, key))
            {
              // UpdateContainer pushes every entry of the module, not only the one that was asked
              // for.
              item.UpdateContainer(this);
              loadedModuleName = pair.Key;
              e.Handled = true;
              break;
            }
          }
        }
      }
      else
      {
        // Resolving custom container services (with Guid key)
        Guid containerId = (e.Key == null) ? Guid.Empty : (Guid)e.Key;
        if (this.Id.Equals(containerId))
        {
          foreach (KeyValuePair<string, IocModule> pair in this.missedModules)
          {
            IocModule item = pair.Value;
            if (item.IsServiceRegistered(e.Service, null))
            {
              item.UpdateContainer(this);
              loadedModuleName = pair.Key;
              e.Handled = true;
              break;
            }
          }
        }
      }
      // With RemoveResolvedModule off, the module stays in the dictionary and a later miss can
      // push it again.
      if (this.RemoveResolvedModule && !String.IsNullOrEmpty(loadedModuleName))
      {
        this.missedModules.Remove(loadedModuleName);
      }
    }

    #endregion

    #region IIocContainer

    /// <summary>
    /// Returns the existing child when the id is already known, and gives it the current native
    /// container if there is one. Guid.Empty is refused because it is the root's default id and the
    /// id that a null key maps to.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public IIocContainerBuilder CreateContainer(Guid id)
    {
      if (id == Guid.Empty)
      {
        throw new ArgumentException("id");
      }
      IocContainer container = null;
      if (!this.childContainers.TryGetValue(id, out container))
      {
        container = new IocContainer(id, this);
        this.childContainers[id] = container;
      }
      if (this.m_NativeContainer != null)
        container.AssignNativeContainer(this.m_NativeContainer);
      return container;
    }

    /// <summary>
    /// Adopts an externally built child and replaces any child with the same id. Unlike
    /// CreateContainer, it needs a native container on this node already, because
    /// AssignNativeContainer throws on null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterContainer(IocContainer childContainer)
    {
      if (childContainer.Id == Guid.Empty)
      {
        throw new ArgumentException("id");
      }
      this.childContainers[childContainer.Id] = childContainer;
      childContainer.AssignNativeContainer(this.m_NativeContainer);
      childContainer.parentContainer = this;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Register(Type component, Type service)
    {
      RegisterComponent(component, service, false, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterSingletone(Type component, Type service)
    {
      RegisterComponent(component, service, true, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Register(Type component, Type service, string serviceName)
    {
      RegisterComponent(component, service, false, serviceName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RegisterSingletone(Type component, Type service, string serviceName)
    {
      RegisterComponent(component, service, true, serviceName);
    }

    /// <summary>
    /// Checks the native container first: by type at the root, or by this id as key in a child.
    /// Then it checks the pending modules, then the parent chain. A module counts only for unnamed
    /// entries, since IsServiceRegistered(Type) passes a null name. Example: a child with no match
    /// asks its parent, and at the root that becomes a plain typed check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsRegistered<T>()
    {
      bool result = false;
      if (this.NativeContainer != null)
        result = this.IsRoot ? this.NativeContainer.IsRegistered<T>() : this.NativeContainer.IsRegisteredWithKey<T>(this.Id);
      if (!result)
      {
        foreach (KeyValuePair<string, IocModule> pair in this.missedModules)
        {
          if (pair.Value.IsServiceRegistered(typeof(T)))
            return true;
        }
      }
      if (result || this.parentContainer == null)
        return result;
      return this.parentContainer.IsRegistered<T>();
    }

    /// <summary>
    /// Named registrations are not keyed by container id, so the same name check repeats at each
    /// level on the way up.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsRegistered<T>(string serviceName)
    {
      bool result = false;
      if (this.NativeContainer != null)
        result = this.NativeContainer.IsRegisteredWithName<T>(serviceName);
      if (!result)
      {
        foreach (KeyValuePair<string, IocModule> pair in this.missedModules)
        {
          if (pair.Value.IsServiceRegistered(typeof(T), serviceName))
            return true;
        }
      }
      if (result || this.parentContainer == null)
        return result;
      return this.parentContainer.IsRegistered<T>(serviceName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IIocDependency<T> CreateDependency<T>()
      where T : class
    {
      return new IocDependency<T>(this);
    }

    /// <summary>
    /// An empty name goes to the unnamed Resolve. For an absent name, this method raises the
    /// missing-registration event itself with the name as key, which reaches the string branch of
    /// HandleRegistrationNotFound, and then checks again. Failing that, the lookup moves up the
    /// parent chain, and the root throws InvalidOperationException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Resolve(Type serviceType, string serviceName, params object[] args)
    {
      if (string.IsNullOrEmpty(serviceName))
        return Resolve(serviceType, args);
      try
      {
        if (this.m_NativeContainer.IsRegisteredWithName(serviceName, serviceType))
          return this.m_NativeContainer.ResolveNamed(serviceName, serviceType, GetArgumentsParameters(args));
        // if we haven't the service registered, raise the registration not found event
        // it could happen if assembly with implementation of service was loaded after container initializing
        this.m_NativeContainer.OnRegistrationNotFound(new Autofac.Core.KeyedService(serviceName, serviceType));
        // try again, maybe the registration not found event was handled and we have new registration
        if (this.m_NativeContainer.IsRegisteredWithName(serviceName, serviceType))
          return this.m_NativeContainer.ResolveNamed(serviceName, serviceType, GetArgumentsParameters(args));
      }
      catch (Autofac.Core.DependencyResolutionException ex)
      {
        if (ex.InnerException is OperationCanceledException)
          //канцелим, потому что например мы запрашивали фоновое подключение, а оно отменено во время ожидания, пробрасываем его выше.
          throw ex.InnerException;
        // Every other resolution failure becomes ComponentNotRegisteredException wrapping the
        // Autofac exception.
        throw new ComponentNotRegisteredException(ex.Message, ex);
      }

      if (this.parentContainer != null)
        return this.parentContainer.Resolve(serviceType, serviceName, args);
      throw new InvalidOperationException("The named component is not registered.");
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public T Resolve<T>(string serviceName, params object[] args)
      where T : class
    {
      return (T)Resolve(typeof(T), serviceName, args);
    }

    /// <summary>
    /// The root resolves by type and returns directly, so a missing root service ends in an
    /// exception rather than null. A child resolves optionally with its id as key, matching how
    /// IocModule registers a child's unnamed services, and on null it asks its parent.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public object Resolve(Type serviceType, params object[] args)
    {
      object service = null;
      try
      {
        if (this.IsRoot)
          return this.NativeContainer.Resolve(serviceType, GetArgumentsParameters(args));
        else
          service = this.NativeContainer.ResolveOptionalKeyed(serviceType, this.Id, GetArgumentsParameters(args));
      }
      catch (Autofac.Core.DependencyResolutionException ex)
      {
        if (ex.InnerException is OperationCanceledException)
          //канцелим, потому что например мы запрашивали фоновое подключение, а оно отменено во время ожидания, пробрасываем его выше.
          throw ex.InnerException;
        throw new ComponentNotRegisteredException(ex.Message, ex);
      }

      if (service != null)
        return service;

      if (this.parentContainer != null)
        return this.parentContainer.Resolve(serviceType, args);
      return null;
    }

    #endregion

    #region IIocContainerHierarchyItem

    /// <summary>
    /// Only direct children are searched; an unknown id gives null.
    /// </summary>
    public IIocContainer this[Guid id]
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        IocContainer container;
        return this.childContainers.TryGetValue(id, out container) ? container : null;
      }
    }

    public IIocContainer Parent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.parentContainer;
      }
    }

    /// <summary>
    /// Returns a new list, so later changes to the children do not show in it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ICollection<IIocContainer> GetChilden()
    {
      IList<IIocContainer> children = new List<IIocContainer>(this.childContainers.Values.Count);
      foreach (KeyValuePair<Guid, IocContainer> pair in this.childContainers)
      {
        children.Add(pair.Value);
      }
      return children;
    }

    #endregion

    #region IDisposable

    /// <summary>
    /// Unsubscribes first, then disposes the children, which hold the same native container
    /// instance, then disposes and drops this node's reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Dispose()
    {
      ManageRegistrationNotFoundHandler(false);
      ClearModules();
      foreach (IocContainer child in this.childContainers.Values)
        child.Dispose();
      this.childContainers.Clear();
      if (this.m_NativeContainer != null)
      {
        this.m_NativeContainer.Dispose();
        this.m_NativeContainer = null;
      }
    }

    #endregion
  }

  /// <summary>
  /// Stores the container, not the service: each read of Value calls Resolve again, and nothing is
  /// kept between reads.
  /// </summary>
  public class IocDependency<T> : IIocDependency<T>
    where T : class
  {
    private readonly IocContainer container;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IocDependency(IocContainer container)
    {
      this.container = container;
    }

    public T Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return container.Resolve<T>();
      }
    }
  }
}
