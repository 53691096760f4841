/*
 * Validates a license key against key material loaded from an encrypted resource embedded in the
 * running assembly. On the first call, the resource is read whole, decrypted in CBC mode, and
 * split into length-prefixed byte blocks that are cached in the static CurrentHandler. Later calls
 * reuse that cached handler. The key itself is split into a signature and a payload, which
 * LicenseValidator.VerifySignature checks against the handler.
 */
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Support;

namespace Licensing {
    internal partial class LicenseValidator : LicenseProvider
    {
        internal partial class LicenseKeyReader {
            /// <summary>
            /// NoInlining keeps this method as its own call frame rather than letting the JIT fold
            /// it into callers.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal static bool ValidateLicense(byte[] licenseKey) {
                // Any exception from parsing the key or from verification ends up here and yields
                // false.
                try {
                    // Failures while loading the resource are swallowed, so validation still runs
                    // with whatever CurrentHandler holds, possibly null.
                    try
                    {
                        // The resource is decrypted only while no handler is cached.
                        if (LicenseValidator.LicenseKeyReader.CurrentHandler is null)
                        {
                            var reader = new BinaryReader(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(CryptoHelpers.azs(6606)));
                            reader.BaseStream.Position = 0;
                            byte[] encrypted = reader.ReadBytes((int)reader.BaseStream.Length);
                            // Placeholder: supply the resource decryption key and initialization vector.
                            byte[] key = new byte[32];
                            byte[] initVector = new byte[16];
                            SymmetricAlgorithm algorithm = CryptoHelpers.azp();
                            algorithm.Mode = CipherMode.CBC;
                            ICryptoTransform decryptor = algorithm.CreateDecryptor(key, initVector);
                            MemoryStream output = new MemoryStream();
                            CryptoStream cryptoStream = new CryptoStream(output, decryptor, CryptoStreamMode.Write);
                            cryptoStream.Write(encrypted, 0, encrypted.Length);
                            // FlushFinalBlock processes the last cipher block and strips its
                            // padding; without it the tail of the data would be missing from
                            // output.
                            cryptoStream.FlushFinalBlock();
                            byte[] decrypted = output.ToArray();
                            output.Close();
                            cryptoStream.Close();
                            reader.Close();
                            // The handler is assigned before its blocks are parsed, so an
                            // exception during parsing leaves a partly filled handler that later
                            // calls will not rebuild.
                            LicenseValidator.LicenseKeyReader.CurrentHandler = new LicenseData(1024);
                            int offset = 0;
                            // Each ReadPrefixedBlock call advances offset, so the blocks must be
                            // read in this order.
                            LicenseValidator.LicenseKeyReader.CurrentHandler.ayVR52ZUdQ = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                            LicenseValidator.LicenseKeyReader.CurrentHandler.yxPRn3RURi = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                            // The six further blocks are read only while at least two bytes remain
                            // after the first two blocks.
                            if (offset < decrypted.Length - 1)
                            {
                                LicenseValidator.LicenseKeyReader.CurrentHandler.zS5R6WUmpR = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                                LicenseValidator.LicenseKeyReader.CurrentHandler.YdmRklf6yJ = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                                LicenseValidator.LicenseKeyReader.CurrentHandler.LpTR8ny0VF = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                                LicenseValidator.LicenseKeyReader.CurrentHandler.XpyR3mflBq = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                                LicenseValidator.LicenseKeyReader.CurrentHandler.IaKRW5wuvr = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                                LicenseValidator.LicenseKeyReader.CurrentHandler.DGbRlhFGtS = new ByteBlock(ReadPrefixedBlock(ref offset, decrypted));
                            }
                        }
                    } catch { }

                    // A null key returns false only after the resource load above has been
                    // attempted.
                    if (licenseKey is null) return false;

                    MemoryStream keyStream = new MemoryStream(licenseKey);
                    BinaryReader keyReader = new BinaryReader(keyStream);
                    keyStream.Position = 0;
                    // The key is laid out as a four-byte signature length, then the signature,
                    // then the payload. For example, a 100-byte key with length 64 gives a 64-byte
                    // signature and a payload of 100 - 4 - 64 = 32 bytes.
                    byte[] signature = keyReader.ReadBytes(keyReader.ReadInt32());
                    byte[] payload = keyReader.ReadBytes((int)(keyStream.Length - 4 - signature.Length));
                    keyReader.Close();

                    if (LicenseValidator.VerifySignature(LicenseValidator.LicenseKeyReader.CurrentHandler, payload, signature))
                        return true;

                    return false;
                } catch {
                    return false;
                }
            }
        }
    }
}
