// Stand-in for the Devart licensing server (not part of this repository). It listens on this machine at the
// addresses the program is set to (SYTATOR_LICENSING_URL over HTTP, SYTATOR_LICENSING_PIPE over a named pipe)
// and answers every request, activation, deactivation or status, with a SOAP fault: it always refuses and never
// makes a key or licence file. Start by hand: mcs -out:LicensingServer.exe -r:System.ServiceModel -r:System.Runtime.Serialization <this file>; mono LicensingServer.exe
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Text;

namespace DevartLicensingServer
{
  [ServiceContract]
  public interface IAnyRequest
  {
    [OperationContract(Action = "*", ReplyAction = "*")]
    Message Refuse(Message request);
  }

  [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
  public sealed class RefusingLicensingServer : IAnyRequest, IDisposable
  {
    public const string FaultCodeName = "InvalidActivationKey";

    private const string Fault = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>"
      + "<faultcode>" + FaultCodeName + "</faultcode><faultstring>Refused.</faultstring></s:Fault></s:Body></s:Envelope>";

    private readonly HttpListener listener = new HttpListener();
    private ServiceHost pipeHost;
    private int requests;

    public RefusingLicensingServer(string url, string pipeAddress)
    {
      Url = url.EndsWith("/") ? url : url + "/";
      listener.Prefixes.Add(Url);
      listener.Start();
      listener.BeginGetContext(RefuseHttp, null);
      if (pipeAddress != null)
      {
        pipeHost = new ServiceHost(this);
        pipeHost.AddServiceEndpoint(typeof(IAnyRequest), new NetNamedPipeBinding(), pipeAddress);
        pipeHost.Open();
      }
    }

    public string Url { get; private set; }

    public int Requests
    {
      get { return requests; }
    }

    public Message Refuse(Message request)
    {
      System.Threading.Interlocked.Increment(ref requests);
      MessageFault fault = MessageFault.CreateFault(new FaultCode(FaultCodeName), "Refused.");
      return Message.CreateMessage(request.Version, fault, null);
    }

    private void RefuseHttp(IAsyncResult result)
    {
      HttpListenerContext context;
      try
      {
        context = listener.EndGetContext(result);
        listener.BeginGetContext(RefuseHttp, null);
      }
      catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
      {
        return;
      }
      System.Threading.Interlocked.Increment(ref requests);
      byte[] body = Encoding.UTF8.GetBytes(Fault);
      context.Response.StatusCode = 500;
      context.Response.ContentType = "text/xml; charset=utf-8";
      context.Response.OutputStream.Write(body, 0, body.Length);
      context.Response.Close();
    }

    public void Dispose()
    {
      listener.Close();
      if (pipeHost != null)
      {
        pipeHost.Abort();
        pipeHost = null;
      }
    }

    public static void Main(string[] args)
    {
      string url = Environment.GetEnvironmentVariable("SYTATOR_LICENSING_URL");
      string pipe = Environment.GetEnvironmentVariable("SYTATOR_LICENSING_PIPE");
      using (RefusingLicensingServer server = new RefusingLicensingServer(string.IsNullOrEmpty(url) ? "http://localhost:8733/DevartLicensing" : url,
        string.IsNullOrEmpty(pipe) ? "net.pipe://localhost/DevartLicensing" : pipe))
      {
        Console.WriteLine("Refusing licensing requests at " + server.Url + "; press Enter to stop.");
        Console.ReadLine();
      }
    }
  }
}
