using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Licensing2;
using Xunit;

namespace Tests.Licensing
{
  public class HardwareLicenseProviderTests : IDisposable
  {
    [LicenseProvider(typeof(HardwareLicenseProvider))]
    private class HardwareLocked
    {
    }

    private const string PlaceholderPublicKey = "<RSAKeyValue><Modulus></Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

    private readonly string keyFile;

    public HardwareLicenseProviderTests()
    {
      keyFile = HardwareLicenseProvider.GetKeyFilePath();
      File.Delete(keyFile);
    }

    public void Dispose()
    {
      File.Delete(keyFile);
    }

    private static string MachineKey()
    {
      return HardwareLicenseProvider.BuildMachineKey();
    }

    private static string BuildKeyText(string hardwareKey, byte[] signature)
    {
      byte[] keyBytes = Encoding.Unicode.GetBytes(hardwareKey);
      byte[] data = new byte[4 + signature.Length + keyBytes.Length];
      BitConverter.GetBytes(signature.Length).CopyTo(data, 0);
      signature.CopyTo(data, 4);
      keyBytes.CopyTo(data, 4 + signature.Length);
      return Convert.ToBase64String(data);
    }

    private static byte[] ForgedSignature()
    {
      byte[] signature = new byte[256];
      for (int i = 0; i < signature.Length; i++)
      {
        signature[i] = (byte)(i * 7 + 1);
      }
      return signature;
    }

    private LicenseException Refusal(string keyText)
    {
      File.WriteAllText(keyFile, keyText, Encoding.ASCII);
      return Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(HardwareLocked)));
    }

    public static IEnumerable<object[]> MalformedKeys()
    {
      yield return new object[] { "not a license key!" };
      yield return new object[] { Convert.ToBase64String(new byte[] { 1, 2, 3 }) };
      byte[] tooLong = new byte[16];
      BitConverter.GetBytes(1000).CopyTo(tooLong, 0);
      yield return new object[] { Convert.ToBase64String(tooLong) };
      yield return new object[] { BuildKeyText("{00000000-0000-0000-0000-000000000000}", new byte[0]) };
      byte[] odd = Convert.FromBase64String(BuildKeyText("{00000000-0000-0000-0000-000000000000}", ForgedSignature()));
      Array.Resize(ref odd, odd.Length - 1);
      yield return new object[] { Convert.ToBase64String(odd) };
      yield return new object[] { BuildKeyText("this computer", ForgedSignature()) };
    }

    [Fact]
    public void ValidateWithoutKeyThrowsLicenseException()
    {
      LicenseException error = Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(HardwareLocked)));

      Assert.Equal(typeof(HardwareLocked), error.LicensedType);
      Assert.Contains("No license key", error.Message);
    }

    [Fact]
    public void IsValidWithoutKeyIsFalse()
    {
      Assert.False(LicenseManager.IsValid(typeof(HardwareLocked)));
      Assert.False(LicenseManager.IsValid(typeof(HardwareLocked), new HardwareLocked(), out License license));
      Assert.Null(license);
    }

    [Fact]
    public void EmptyKeyFileCountsAsNoKey()
    {
      Assert.Contains("No license key", Refusal("  \r\n").Message);
    }

    [Theory]
    [MemberData(nameof(MalformedKeys))]
    public void MalformedKeyFileIsRefused(string keyText)
    {
      Assert.Contains("not valid", Refusal(keyText).Message);
    }

    [Fact]
    public void KeyForAnotherComputerIsRefused()
    {
      string otherComputer = "{00000000-0000-0000-0000-000000000000}";
      Assert.NotEqual(MachineKey(), otherComputer);

      Assert.Contains("another computer", Refusal(BuildKeyText(otherComputer, ForgedSignature())).Message);
    }

    [Fact]
    public void KeyForThisComputerWithForgedSignatureIsRefused()
    {
      string thisComputer = MachineKey();

      LicenseException error = Refusal(BuildKeyText(thisComputer, ForgedSignature()));

      if (Type.GetType("Mono.Runtime") != null)
      {
        Assert.Contains("hardware key of this computer could not be read", error.Message);
      }
      else
      {
        Assert.Contains("signature is not valid", error.Message);
      }
    }

    [Fact]
    public void MachineKeyIsStableAndShapedLikeAGuid()
    {
      string first = MachineKey();
      string second = MachineKey();

      Assert.Equal(first, second);
      Assert.Matches("^\\{[0-9A-F]{8}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{12}\\}$", first);
    }

    [Fact]
    public void PublicKeyWithoutModulusVerifiesNothing()
    {
      RsaKey key = HardwareLicenseProvider.LoadRsaKey(PlaceholderPublicKey, 2048);
      byte[] hash = bm.FeatureFlags.bva(Encoding.Unicode.GetBytes(MachineKey()));

      Assert.IsType<RsaKey>(key);
      Assert.False(HardwareLicenseProvider.VerifySignature(key, hash, ForgedSignature()));
      Assert.False(HardwareLicenseProvider.VerifySignature(key, hash, new byte[0]));
    }
  }
}
