using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using bs;
using Devart.Shell;
using Devart.Shell.Studio;
using Devart.SytaTor.Trial;
using DevartLicensingServer;
using LicenseFiles;
using Xunit;

namespace Tests.Licensing
{
  public class ActivationDialogTests
  {
    private const string Key = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXY-ZABCD-EFGHI-JKLMN-OPQRS-TUVWX";

    private static string LicenceDirectory()
    {
      return ProductLicense.LicenseContext().ana();
    }

    [Fact]
    public void HelpActivateProductEndsInTheServersRefusalInTheDialog()
    {
      Assert.Throws<OperationCanceledException>(() => ProductLicense.ValidateLicense(new ProductInfoProvider()));
      string previous = Environment.GetEnvironmentVariable("SYTATOR_LICENSING_URL");
      string error = null;
      using (RefusingLicensingServer server = new RefusingLicensingServer("http://localhost:" + ActivationCommandLineTests.FreePort() + "/DevartLicensing/", null))
      {
        Environment.SetEnvironmentVariable("SYTATOR_LICENSING_URL", server.Url);
        try
        {
          TestHost.Run(() =>
          {
            ServiceManager.Events.GetEvent<LicenseInfoEvent>().Publish(new LicenseInfoEventArgs("Trial", "", null, false, true, null, null, false, null));
            Timer timer = new Timer { Interval = 50 };
            bool clicked = false;
            timer.Tick += (s, e) =>
            {
              Views.ActivationForm form = Application.OpenForms.OfType<Views.ActivationForm>().FirstOrDefault();
              if (form == null || !form.Visible)
                return;
              if (!clicked)
              {
                clicked = true;
                form.Controls[0].Controls.OfType<TextBox>().Single().Text = Key;
                form.Controls[0].Controls.OfType<Button>().First(b => b.Text == "&Activate").PerformClick();
              }
              else if (form.ErrorText.Length > 0)
              {
                timer.Stop();
                error = form.ErrorText;
                form.Close();
              }
            };
            timer.Start();
            ToolStripMenuItem help = StudioShell.Current.MainForm.MainMenu.Items.OfType<ToolStripMenuItem>().Last();
            help.DropDownItems.OfType<ToolStripMenuItem>().First(i => i.Text == "&Activate Product...").PerformClick();
            timer.Dispose();
          });
          Assert.Equal(1, server.Requests);
        }
        finally
        {
          Environment.SetEnvironmentVariable("SYTATOR_LICENSING_URL", previous);
        }
      }

      Assert.Equal("The activation key is not valid.", error);
      Assert.False(ProductLicense.Licensed);
      Assert.Empty(Directory.Exists(LicenceDirectory()) ? Directory.GetFiles(LicenceDirectory(), "*.lic") : new string[0]);
    }

    [Fact]
    public void TrialExpiresNoticeOffersBuyingAndActivationThroughTheDialog()
    {
      Assert.Throws<OperationCanceledException>(() => ProductLicense.ValidateLicense(new ProductInfoProvider()));
      string text = null;
      object[] commands = null;
      bool dialogShown = false;
      TestHost.Run(() =>
      {
        TrialNotices.TrialNotifier.Instance().ShowTrialExpiresNotice(3);
        NotificationForm notice = Application.OpenForms.OfType<NotificationForm>().Single();
        text = notice.NotificationText;
        commands = notice.Links.Cast<LinkLabel.Link>().Select(l => l.LinkData).ToArray();
        Timer timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
          Views.ActivationForm form = Application.OpenForms.OfType<Views.ActivationForm>().FirstOrDefault();
          if (form == null || !form.Visible)
            return;
          timer.Stop();
          dialogShown = true;
          form.Close();
        };
        timer.Start();
        notice.RunCommand("activate");
        timer.Dispose();
        Assert.True(notice.IsDisposed);
      });

      Assert.Equal("The trial period expires in 3 days. Buy a license or activate the product.", text);
      Assert.Equal(new object[] { "buy", "activate" }, commands);
      Assert.True(dialogShown);
    }

    [Fact]
    public void ManualActivationWithAMadeUpLicenceFileIsRefused()
    {
      ProductInfoProvider product = new ProductInfoProvider();
      Assert.Throws<OperationCanceledException>(() => ProductLicense.ValidateLicense(product));
      string madeUp = Path.GetTempFileName();
      File.WriteAllText(madeUp, "<License><Product Name=\"sytaTor Data Generator\" Type=\"Standard\" /><Owner FirstName=\"A\" /></License>");
      Assert.Matches("^([0-9A-F]{4}-){5}[0-9A-F]{4}$", ProductLicense.HardwareId);
      string copied = Path.Combine(LicenseFileNames.LicenseDirectory(product), LicenseFileNames.LicenseFileName(product, ProductLicense.HardwareId));
      try
      {
        using (xDxPa1ffKe1HFR5lDxs.ActivationViewModel viewModel = new xDxPa1ffKe1HFR5lDxs.ActivationViewModel(product, ProductLicense.ActivationManager()))
        {
          viewModel.ActivationKey = Key;
          viewModel.GetActivateCommand().Execute(null);
          Assert.True(viewModel.ManualActivationVisible);
          Assert.Contains(ProductLicense.HardwareId, viewModel.GetLicenseInfo().ActivationRequest);

          viewModel.GetLicenseInfo().FileName = madeUp;

          Assert.True(viewModel.ErrorVisible);
          Assert.StartsWith("License data has not been loaded.", viewModel.Error);
          Assert.False(viewModel.LicenseInformationVisible);
          Assert.False(ProductLicense.Licensed);
          Assert.Null(ProductLicense.Owner);
        }
      }
      finally
      {
        File.Delete(madeUp);
        File.Delete(copied);
      }
    }
  }
}
