/*
 * Wraps a keyed byte transform: builds LicenseStorage.he from sn and applies its bkd to data.
 */
namespace Cryptography
{
  using aw;
  using bw;

  internal class KeyedCodec
  {
    public static byte[] TransformWithKey(string sn, byte[] data)
    {
      return new LicenseStorage.he(sn).bkd(data);
    }

    public KeyedCodec()
    {
      RuntimeInitializer.SLV0fFIsptsZtjvFft17();
    }
  }
}
