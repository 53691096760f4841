using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using bs;
using Devart.Shell;
using Devart.SytaTor.Trial;
using eb;
using LicenseFiles;
using LicenseManagement;
using Xunit;

namespace Tests.Product
{
  public class ProductInfoTests
  {
    private const string ProductName = "sytaTor Data Generator";

    private static readonly Assembly Program = typeof(IProductInfo).Assembly;

    private static IProductInfo CreateProduct()
    {
      return new ProductInfoProvider();
    }

    private static void SetEdition(IProductInfo product, string edition)
    {
      try
      {
        typeof(global::Product.ProductInfo).GetMethod("SetEdition", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(product, new object[] { edition });
      }
      catch (TargetInvocationException e)
      {
        throw e.InnerException;
      }
    }

    private static string Licence(string product, string version, string type, DateTime issued, string signature)
    {
      return "<License><Product Name=\"" + product + "\" Version=\"" + version + "\" Edition=\"Pro\" Type=\"" + type + "\" Days=\"30\" Issued=\""
        + issued.ToString("yyyy-MM-dd") + "\" HardwareId=\"\" Number=\"1\"><Owner FirstName=\"Ann\" LastName=\"Lee\" Email=\"ann@example.com\" SubscriptionExpires=\""
        + issued.AddYears(1).ToString("yyyy-MM-dd") + "\" /></Product>" + signature + "</License>";
    }

    private static string CurrentVersion()
    {
      Version version = Program.GetName().Version;
      return version.Major + "." + version.Minor;
    }

    private static LicenseFile Load(string content)
    {
      return LicenseFile.Load(content, "eval.license");
    }

    private static LicenseRecord LoadSingle(string content)
    {
      LicenseFile file = Load(content);
      Assert.NotNull(file);
      IList<LicenseRecord> licences = file.GetLoadedLicenses();
      Assert.Single(licences);
      return licences[0];
    }

    [Fact]
    public void CaptionIsTheProductName()
    {
      IProductInfo product = CreateProduct();

      Assert.Equal(ProductName, product.GetString(ProductInfoString.ProductName));
      Assert.Equal(ProductName, product.GetString(ProductInfoString.Name));
      Assert.Equal("Devart", product.GetString(ProductInfoString.ProductCompany));
      Assert.Equal("Data Generator", product.GetString(ProductInfoString.ProductShortName));
      Assert.StartsWith("http://", product.GetString(ProductInfoString.StoreUrl));
    }

    [Fact]
    public void VersionIsTheProgramVersion()
    {
      IProductInfo product = CreateProduct();

      Assert.Equal(Program.GetName().Version, product.Version);
      Assert.Equal(BuildType.Release, product.BuildType);
    }

    [Fact]
    public void EditionIsAnsweredUnderBothNames()
    {
      IProductInfo product = CreateProduct();
      Assert.Equal(string.Empty, product.GetString(ProductInfoString.Edition));

      SetEdition(product, "Pro");

      Assert.Equal("Pro", product.GetString(ProductInfoString.Edition));
      Assert.Equal("Pro", product.GetString(ProductInfoString.EditionName));
      Assert.Equal("Professional", product.GetString(ProductInfoString.ProductTitle));
      Assert.Throws<InvalidOperationException>(() => SetEdition(product, "Gold"));
    }

    [Fact]
    public void ImagesComeFromTheImageResources()
    {
      IProductInfo product = CreateProduct();

      Assert.Equal(new Size(48, 48), product.GetImage(ProductImage.Logo, 1d, 1d).Size);
      Assert.Equal(new Size(96, 96), product.GetImage(ProductImage.Logo, 2d, 2d).Size);
      Assert.Equal(new Size(260, 64), product.GetImage(ProductImage.LogoFull, 1d, 1d).Size);
      Assert.Equal(new Size(480, 320), product.GetImage(ProductImage.About, 1d, 1d).Size);
      Assert.Equal(new Size(16, 16), product.Icon.Size);
    }

    [Fact]
    public void ImagesWithoutResourceFallBackToTheBaseWithoutRecursion()
    {
      IProductInfo product = CreateProduct();

      Assert.Null(product.GetImage(ProductImage.Small));
      Assert.Null(product.GetImage(ProductImage.Splash, 1d, 1d));
    }

    [Fact]
    public void ValidateLicenseRefusesWithoutLicenceFileBesideTheProgram()
    {
      string folder = Path.GetDirectoryName(Program.Location);
      Assert.False(File.Exists(Path.Combine(folder, "test.license")));
      Assert.False(File.Exists(Path.Combine(folder, "eval.license")));
      IProductInfo product = CreateProduct();
      ILicenseInfo licence = (ILicenseInfo)product;

      Assert.Throws<OperationCanceledException>(() => ProductLicense.ValidateLicense(product));
      Assert.Throws<OperationCanceledException>(() => licence.ValidateLicense());
      Assert.False(ProductLicense.Licensed);
      Assert.False(licence.Licensed);
      Assert.Null(licence.Owner);
      Assert.Equal(0, licence.EvaluationDaysLeft);
      Assert.True(ProductLicense.EvaluationEnabled);
      Assert.Equal("The trial period has expired.", ProductLicense.EvaluationText);
    }

    [Fact]
    public void LicenceFilesAreNamedAfterProductAndVersion()
    {
      IProductInfo product = CreateProduct();
      string prefix = "sdg_" + product.Version.Major + "_" + product.Version.Minor;

      Assert.Equal("sdg", LicenseFileNames.ProductAcronym(product));
      Assert.Equal(prefix, LicenseFileNames.ProductFilePrefix(product));
      Assert.Equal(prefix + "_HW1.lic", LicenseFileNames.LicenseFileName(product, "HW1"));
      Assert.Equal(Path.Combine(Path.GetDirectoryName(Program.Location), "eval.license"), LicenseFileNames.ExistingLicenseFile());
    }

    [Fact]
    public void MalformedLicenceFilesAreIgnored()
    {
      Assert.Null(Load("not a licence"));
      Assert.Null(Load("<Licence />"));
      Assert.Null(Load("<License><Product Name=\"" + ProductName + "\" Version=\"1.0\" Type=\"Trial\" /></License>"));
      Assert.Null(LicenseFile.LoadFromFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".lic")));
    }

    [Fact]
    public void UnsignedLicenceIsNotLicensed()
    {
      LicenseRecord licence = LoadSingle(Licence(ProductName, CurrentVersion(), "Perpetual", DateTime.Today, string.Empty));

      Assert.False(licence.Licensed);
      Assert.False(licence.IsActivated());
      Assert.Equal("Pro", licence.Edition);
      Assert.Equal("Ann", licence.Owner.FirstName);
    }

    [Fact]
    public void LicenceWithForeignSignatureIsNotLicensed()
    {
      string signature = "<Signature>" + Convert.ToBase64String(new byte[256]) + "</Signature>";
      LicenseRecord licence = LoadSingle(Licence(ProductName, CurrentVersion(), "Perpetual", DateTime.Today, signature));
      LicenseRecord garbled = LoadSingle(Licence(ProductName, CurrentVersion(), "Perpetual", DateTime.Today, "<Signature>%%%</Signature>"));

      Assert.False(licence.Licensed);
      Assert.False(garbled.Licensed);
    }

    [Fact]
    public void TrialDaysAreCountedFromTheIssueDate()
    {
      LicenseRecord licence = LoadSingle(Licence(ProductName, CurrentVersion(), "Trial", DateTime.Today.AddDays(-3), string.Empty));

      Assert.True(licence.IsActivated());
      Assert.Equal(30, licence.GetLicenseLevel());
      Assert.Equal(4, licence.GetDaysLeft());
      Assert.False(licence.Licensed);
    }

    [Fact]
    public void LicenceIssuedInTheFutureIsNotLicensed()
    {
      LicenseRecord licence = LoadSingle(Licence(ProductName, CurrentVersion(), "Trial", DateTime.Today.AddDays(10), string.Empty));

      Assert.Equal(0, licence.GetDaysLeft());
      Assert.False(licence.Licensed);
    }

    [Fact]
    public void LicenceIsOnlyForItsProductAndVersion()
    {
      IProductInfo product = CreateProduct();
      string nextMajor = (product.Version.Major + 1) + "." + product.Version.Minor;

      Assert.True(LoadSingle(Licence(ProductName, CurrentVersion(), "Trial", DateTime.Today, string.Empty)).IsFor(product));
      Assert.False(LoadSingle(Licence("sytaTor Schema Compare", CurrentVersion(), "Trial", DateTime.Today, string.Empty)).IsFor(product));
      Assert.False(LoadSingle(Licence(ProductName, nextMajor, "Trial", DateTime.Today, string.Empty)).IsFor(product));
    }

    [Fact]
    public void LicenceStateRefusesMissingAndUnsignedLicences()
    {
      try
      {
        LicenseManager2.SetLicense(null);
        Assert.Equal("WrongLicenseType", LicenseManager2.GetLicenseState().ToString());
        Assert.False(LicenseManager2.Licensed);

        LicenseManager2.SetLicense(LoadSingle(Licence(ProductName, CurrentVersion(), "Trial", DateTime.Today, string.Empty)));
        Assert.Equal("InvalidLicenseKey", LicenseManager2.GetLicenseState().ToString());
        Assert.False(LicenseManager2.Licensed);
        Assert.True(LicenseManager2.NeedsActivation());
        Assert.Equal(30, LicenseManager2.DaysLeft());
      }
      finally
      {
        LicenseManager2.SetLicense(null);
      }
    }
  }
}
