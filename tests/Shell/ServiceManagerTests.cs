using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Devart.Shell;
using Devart.Shell.Core.Dispatch;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Shell
{
  [Guid("0E1E7A52-7C55-4E0F-8D4B-2A1C0F3B6A01")]
  public interface IFirstService
  {
  }

  [Guid("0E1E7A52-7C55-4E0F-8D4B-2A1C0F3B6A02")]
  public interface ISecondService
  {
  }

  [Guid("0E1E7A52-7C55-4E0F-8D4B-2A1C0F3B6A03")]
  public interface ICyclicService
  {
  }

  public class RecordingService : IService, IFirstService, ISecondService
  {
    public static readonly List<string> Log = new List<string>();

    public void Load() => Log.Add("load " + GetType().Name);

    public virtual void Unload() => Log.Add("unload " + GetType().Name);
  }

  public class FirstService : RecordingService
  {
  }

  public class FailingSecondService : RecordingService
  {
    public override void Unload()
    {
      base.Unload();
      throw new InvalidOperationException("unload failed");
    }
  }

  public class CyclicService : ICyclicService
  {
    public CyclicService()
    {
      ServiceManager.GetService<ICyclicService>();
    }
  }

  public class ServiceManagerTests : IDisposable
  {
    private readonly List<Exception> handled = new List<Exception>();

    public ServiceManagerTests()
    {
      RecordingService.Log.Clear();
      ServiceManager.SyncInvoke = new SyncDispatcher();
      ServiceManager.HandleExceptionDelegate = (sender, ex) => handled.Add(ex);
    }

    public void Dispose()
    {
      ServiceManager.UnloadAllServices(true);
      ServiceManager.HandleExceptionDelegate = null;
      ServiceManager.SyncInvoke = null;
    }

    [Fact]
    public void ServicesLoadOnFirstUseAndUnloadInReverseBootOrder()
    {
      ServiceManager.RegisterService<IFirstService, FirstService>();
      ServiceManager.RegisterService<ISecondService>(new FailingSecondService());

      Assert.Null(ServiceManager.TryGetService<IFirstService>());
      Assert.False(ServiceManager.IsServiceLoaded<IFirstService>());
      object second = ServiceManager.GetService<ISecondService>();
      object first = ServiceManager.GetService<IFirstService>();
      Assert.Same(first, ServiceManager.GetService<IFirstService>());
      Assert.True(ServiceManager.IsServiceLoaded<IFirstService>());
      Assert.Throws<InvalidOperationException>(() => ServiceManager.RegisterService<IFirstService, FirstService>());

      ServiceManager.UnloadAllServices();

      Assert.Equal(new[] { "load FailingSecondService", "load FirstService", "unload FirstService", "unload FailingSecondService" }, RecordingService.Log);
      Assert.Equal("unload failed", Assert.Single(handled).InnerException.Message);
      Assert.False(ServiceManager.IsServiceLoaded<IFirstService>());
      Assert.True(ServiceManager.IsServiceRegistered<IFirstService>());
      Assert.NotSame(first, ServiceManager.GetService<IFirstService>());
    }

    [Fact]
    public void CyclicServiceCreationIsCanceledAndHandled()
    {
      ServiceManager.RegisterService<ICyclicService, CyclicService>();

      Assert.Throws<OperationCanceledException>(() => ServiceManager.GetService<ICyclicService>());
      Assert.NotEmpty(handled);
      Assert.Null(ServiceManager.GetService<IFirstService>());
    }
  }
}
