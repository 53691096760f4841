using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Trial;
using DevartLicensingServer;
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

    internal static int FreePort()
    {
      TcpListener listener = TcpListener.Create(0);
      listener.Start();
      int port = ((IPEndPoint)listener.LocalEndpoint).Port;
      listener.Stop();
      return port;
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
      using (RefusingLicensingServer server = new RefusingLicensingServer("http://localhost:" + FreePort() + "/DevartLicensing/", null))
      {
        Environment.SetEnvironmentVariable(AddressVariable, server.Url);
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
    public void LicenceStatusIsNotValidWhenNoLicensingServerAnswers()
    {
      ProductInfoProvider product = new ProductInfoProvider();
      Assert.Throws<OperationCanceledException>(() => ProductLicense.ValidateLicense(product));
      string previous = Environment.GetEnvironmentVariable(AddressVariable);
      Environment.SetEnvironmentVariable(AddressVariable, "http://localhost:" + FreePort() + "/DevartLicensing");
      try
      {
        Devart.LicensingService.LisenseStatus status = new global::Licensing.Status.LicenseStatusChecker().GetLicenseStatus(ProductLicense.LicenseContext(), product, "SOMEKEY", ProductLicense.HardwareId);

        Assert.NotEqual(Devart.LicensingService.LisenseStatus.Valid, status);
      }
      finally
      {
        Environment.SetEnvironmentVariable(AddressVariable, previous);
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
