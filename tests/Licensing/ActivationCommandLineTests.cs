using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Trial;
using LicenseFiles;
using Xunit;

namespace Tests.Licensing
{
  public class ActivationCommandLineTests
  {
    private const string AddressVariable = "SYTATOR_LICENSING_URL";

    private static int Run(StringWriter errors, params string[] args)
    {
      ProductInfoProvider productInfo = new ProductInfoProvider();
      string name = productInfo.GetString(ProductInfoString.ProductName);
      TextWriter previous = Console.Error;
      Console.SetError(errors);
      try
      {
        using (StudioShell shell = new StudioShell(new StudioInitParameters(productInfo) { ApplicationName = name, MainFormCaption = name }))
          return shell.Run(args);
      }
      finally
      {
        Console.SetError(previous);
        ServiceManager.SyncInvoke = null;
      }
    }

    private static int FreePort()
    {
      TcpListener listener = TcpListener.Create(0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
    }

    private sealed class RefusingLicensingServer : IDisposable
    {
      private const string Fault = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>"
        + "<faultcode>InvalidActivationKey</faultcode><faultstring>Refused.</faultstring></s:Fault></s:Body></s:Envelope>";

      private readonly HttpListener listener = new HttpListener();

      public RefusingLicensingServer()
      {
        Address = "http://localhost:" + FreePort() + "/DevartLicensing/";
        listener.Prefixes.Add(Address);
        listener.Start();
        listener.BeginGetContext(Refuse, null);
      }

      public string Address { get; private set; }

      public int Requests { get; private set; }

      private void Refuse(IAsyncResult result)
      {
        HttpListenerContext context;
        try
        {
          context = listener.EndGetContext(result);
          listener.BeginGetContext(Refuse, null);
        }
        catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
        {
          return;
        }
        Requests++;
        byte[] body = Encoding.UTF8.GetBytes(Fault);
        context.Response.StatusCode = 500;
        context.Response.ContentType = "text/xml; charset=utf-8";
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
      }

      public void Dispose()
      {
        listener.Close();
      }
    }

    private static int LicenceFileCount()
    {
      string directory = ProductLicense.LicenseContext().ana();
      return Directory.Exists(directory) ? Directory.GetFiles(directory, "*.lic").Length : 0;
    }

    [Fact]
    public void ActivateWithoutKeyIsAUsageError()
    {
      StringWriter errors = new StringWriter();

      Assert.Equal(10, Run(errors, "/activate"));
      Assert.Contains("/key", errors.ToString());
    }

    [Fact]
    public void ActivateFailsWhenNoLicensingServerAnswers()
    {
      string previous = Environment.GetEnvironmentVariable(AddressVariable);
      Environment.SetEnvironmentVariable(AddressVariable, "http://localhost:" + FreePort() + "/DevartLicensing");
      try
      {
        StringWriter errors = new StringWriter();

        Assert.Equal(40, Run(errors, "/activate", "/key:SOMEKEY"));
        Assert.Contains("Cannot connect to the activation server", errors.ToString());
        Assert.Equal(0, LicenceFileCount());
        Assert.False(File.Exists(LicenseFileNames.ExistingLicenseFile()));
      }
      finally
      {
        Environment.SetEnvironmentVariable(AddressVariable, previous);
      }
    }

    [Fact]
    public void ActivateFailsWhenTheLicensingServerRefuses()
    {
      string previous = Environment.GetEnvironmentVariable(AddressVariable);
      using (RefusingLicensingServer server = new RefusingLicensingServer())
      {
        Environment.SetEnvironmentVariable(AddressVariable, server.Address);
        try
        {
          StringWriter errors = new StringWriter();

          Assert.Equal(3, Run(errors, "/activate", "/key:SOMEKEY"));
          Assert.Equal(1, server.Requests);
          Assert.Contains("The activation key is not valid.", errors.ToString());
          Assert.Equal(0, LicenceFileCount());
        }
        finally
        {
          Environment.SetEnvironmentVariable(AddressVariable, previous);
        }
      }
    }

    [Fact]
    public void DeactivateWithoutLicenceFindsNothingToDeactivate()
    {
      StringWriter errors = new StringWriter();

      Assert.Equal(0, Run(errors, "/deactivate"));
      Assert.Contains("There is no license to deactivate.", errors.ToString());
      Assert.Equal(0, LicenceFileCount());
    }
  }
}
