using System;
using System.IO;
using Devart.Shell;
using Xunit;

namespace Tests.IocService
{
  public interface IGreeter
  {
    string Greet();
  }

  public class Greeter : IGreeter
  {
    public Greeter(IIocContainer container, string name)
    {
      Container = container;
      Name = name;
    }

    public IIocContainer Container { get; }

    public string Name { get; }

    public string Greet() => "Hello, " + Name;
  }

  public class PlainGreeter : IGreeter
  {
    public string Greet() => "Hi";
  }

  public class ChildGreeter : IGreeter
  {
    public string Greet() => "Child";
  }

  public class IocContainerTests
  {
    private static IocContainer CreateRoot()
    {
      IocContainer root = new IocContainer();
      root.SetDefaultNativeContainer();
      return root;
    }

    [Fact]
    public void PluginRegistrationIsFoundOnFirstResolveByTypeWithArguments()
    {
      using (IocContainer root = CreateRoot())
      {
        root.Register<Greeter, IGreeter>();
        Assert.True(root.IsRegistered<IGreeter>());

        Greeter greeter = (Greeter)root.Resolve(typeof(IGreeter), (object)"World");

        Assert.Equal("Hello, World", greeter.Greet());
        Assert.Same(root, greeter.Container);
      }
    }

    [Fact]
    public void NamedRegistrationsAreKeptApart()
    {
      using (IocContainer root = CreateRoot())
      {
        root.Register<PlainGreeter, IGreeter>("plain");
        root.RegisterSingletone<ChildGreeter, IGreeter>("child");

        Assert.True(root.IsRegistered<IGreeter>("plain"));
        Assert.False(root.IsRegistered<IGreeter>("other"));
        Assert.IsType<PlainGreeter>(root.Resolve<IGreeter>("plain"));
        Assert.Same(root.Resolve<IGreeter>("child"), root.Resolve<IGreeter>("child"));
        Assert.Throws<InvalidOperationException>(() => root.Resolve<IGreeter>("other"));
      }
    }

    [Fact]
    public void ChildContainerResolvesItsOwnAndFallsBackToParent()
    {
      using (IocContainer root = CreateRoot())
      {
        Guid id = Guid.NewGuid();
        Guid otherId = Guid.NewGuid();
        root.CreateContainer(id);
        root.CreateContainer(otherId).Register<ChildGreeter, IGreeter>();
        root.Register<PlainGreeter, IGreeter>();

        Assert.IsType<ChildGreeter>(root[otherId].Resolve(typeof(IGreeter)));
        Assert.IsType<PlainGreeter>(root[id].Resolve(typeof(IGreeter)));
        Assert.IsType<PlainGreeter>(root.Resolve(typeof(IGreeter)));
        Assert.Same(root, root[id].Parent);
        Assert.Equal(2, root.GetChilden().Count);
      }
    }

    [Fact]
    public void UnregisteredServiceThrowsComponentNotRegistered()
    {
      using (IocContainer root = CreateRoot())
      {
        Guid id = Guid.NewGuid();
        root.CreateContainer(id);

        Assert.False(root[id].IsRegistered<IGreeter>());
        Assert.Throws<ComponentNotRegisteredException>(() => root[id].Resolve(typeof(IGreeter)));
      }
    }

    [Fact]
    public void CacheLoadsRegistrationsIntoNewContainer()
    {
      MemoryStream cache = new MemoryStream();
      Guid id = Guid.NewGuid();
      using (IocContainer root = CreateRoot())
      {
        root.Register<PlainGreeter, IGreeter>("plain");
        root.CreateContainer(id).RegisterSingletone<ChildGreeter, IGreeter>();
        root.SaveToCache(cache);
      }

      cache.Position = 0;
      using (IocContainer loaded = CreateRoot())
      {
        loaded.LoadFromCache(cache);

        Assert.IsType<PlainGreeter>(loaded.Resolve<IGreeter>("plain"));
        Assert.IsType<ChildGreeter>(loaded[id].Resolve(typeof(IGreeter)));
        Assert.Same(loaded[id].CreateDependency<IGreeter>().Value, loaded[id].Resolve(typeof(IGreeter)));
      }
    }
  }
}
