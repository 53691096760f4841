using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Devart.Shell.Common.Utils;

namespace Devart.SytaTor.Wcf
{
  public class WcfServiceHost
  {
    private readonly Type contractType;
    private readonly string address;
    private ServiceHost host;

    public WcfServiceHost(Type contractType, string address)
    {
      this.contractType = contractType;
      this.address = address;
    }

    public bool IsRunning
    {
      get { return host != null && host.State == CommunicationState.Opened; }
    }

    public void Start()
    {
      if (host != null)
        return;
      Type[] types = MiscUtils.GetLoadableTypes(contractType.Assembly);
      Type serviceType = types.First(t => t.Namespace == contractType.Namespace && t.IsClass && !t.IsAbstract && contractType.IsAssignableFrom(t));
      try
      {
        host = new ServiceHost(serviceType);
        host.AddServiceEndpoint(contractType, new NetNamedPipeBinding(NetNamedPipeSecurityMode.None), address);
        host.Open();
      }
      catch (Exception ex)
      {
        Trace.TraceWarning("The service {0} could not be started at {1}: {2}", contractType.Name, address, ex.Message);
        Stop();
      }
    }

    public void Stop()
    {
      if (host == null)
        return;
      try
      {
        if (host.State == CommunicationState.Opened)
          host.Close();
        else
          host.Abort();
      }
      catch (Exception)
      {
        host.Abort();
      }
      host = null;
    }
  }
}
