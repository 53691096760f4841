using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Text;
namespace Licensing2
{
	internal partial class HardwareLicenseProvider : LicenseProvider
	{
        // Placeholder key material; supply the product's own public key.
        private static readonly string PublicKeyXml = "<RSAKeyValue><Modulus></Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";
        private const int PublicKeySize = 2048;

        private static readonly object bxu = new object();
        private static string KeyPrefix = "";
        private static string LastKey = "";
        private static string machineKey = "";
        private static string bxt;
        private static string byg = "";
        private static bool byh;
        private static string byi = "";
        private static bool byj;
        private static string byk = "";
        private static bool byl;
        private static string bym = "";
        private static bool byn;
        private static Hashtable byo = new Hashtable();
        private static string byp = "";
        private static bool byq;
        private static string byr = "";
        private static bool bys;

        [DllImport("kernel32.dll", EntryPoint = "CreateFileW", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern UInt32 cbp(string lpFileName, UInt32 dwDesiredAccess, UInt32 dwShareMode, IntPtr lpSecurityAttributes, UInt32 dwCreationDisposition, UInt32 dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", EntryPoint = "GetFileSize", SetLastError = true)]
        private static extern UInt32 cbn(UInt32 hFile, IntPtr lpFileSizeHigh);

        [DllImport("kernel32.dll", EntryPoint = "ReadFile", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool cbo(UInt32 hFile, [Out] byte[] lpBuffer, UInt32 nNumberOfBytesToRead, ref UInt32 lpNumberOfBytesRead, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint = "WriteFile", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool cbr(UInt32 hFile, byte[] lpBuffer, UInt32 nNumberOfBytesToWrite, ref UInt32 lpNumberOfBytesWritten, IntPtr lpOverlapped);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        private static extern bool cbs(UInt32 hObject);

        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
        {
            string reason;
            string licensedKey = null;
            Exception error = null;
            lock (bxu)
            {
                try
                {
                    reason = CheckLicense(out licensedKey);
                }
                catch (Exception e)
                {
                    reason = bm.FeatureFlags.bvc(3278);
                    error = e;
                }
            }
            if (reason == null && licensedKey != null)
            {
                return new HardwareLicense(licensedKey);
            }
            if (allowExceptions)
            {
                throw new LicenseException(type, instance, reason ?? bm.FeatureFlags.bvc(3278), error);
            }
            return null;
        }

        internal static string GetKeyFolder()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        }

        internal static string GetKeyFilePath()
        {
            return GetKeyFolder() + Path.DirectorySeparatorChar + BuildKey(true) + bm.FeatureFlags.bvc(2824);
        }

        private static string CheckLicense(out string licensedKey)
        {
            licensedKey = null;
            string keyName = BuildKey(true);
            string hardwareKey = machineKey;
            string text = ReadLicenseKey(GetKeyFolder(), keyName);
            if (text.Length == 0)
            {
                return bm.FeatureFlags.bvc(2836);
            }
            string issuedKey;
            byte[] signature;
            if (!ParseLicenseKey(text, out issuedKey, out signature))
            {
                return bm.FeatureFlags.bvc(2926);
            }
            if (issuedKey != hardwareKey)
            {
                return bm.FeatureFlags.bvc(2988);
            }
            if (!HasHardwareIdentity())
            {
                return bm.FeatureFlags.bvc(3088);
            }
            byte[] hash = bm.FeatureFlags.bva(Encoding.Unicode.GetBytes(issuedKey));
            if (!VerifySignature(LoadRsaKey(PublicKeyXml, PublicKeySize), hash, signature))
            {
                return bm.FeatureFlags.bvc(3196);
            }
            licensedKey = issuedKey;
            return null;
        }

        private static string ReadLicenseKey(string folder, string keyName)
        {
            string text = ReadAsciiFileSafe(folder, keyName);
            if (text == null || text.Trim().Length == 0)
            {
                string path = folder + Path.DirectorySeparatorChar + keyName + bm.FeatureFlags.bvc(2824);
                text = File.Exists(path) ? Encoding.ASCII.GetString(ReadAllBytes(path)) : "";
            }
            return text.Trim();
        }

        private static bool ParseLicenseKey(string text, out string issuedKey, out byte[] signature)
        {
            issuedKey = null;
            signature = null;
            byte[] data;
            try
            {
                data = Convert.FromBase64String(text);
            }
            catch (FormatException)
            {
                return false;
            }
            if (data.Length < 8)
            {
                return false;
            }
            int length = BitConverter.ToInt32(data, 0);
            if (length <= 0 || length > data.Length - 6)
            {
                return false;
            }
            int rest = data.Length - 4 - length;
            if (rest % 2 != 0)
            {
                return false;
            }
            string key = Encoding.Unicode.GetString(data, 4 + length, rest);
            if (key.Length != 38 || !key.StartsWith(bm.FeatureFlags.bvc(1700), StringComparison.Ordinal) || !key.EndsWith(bm.FeatureFlags.bvc(1706), StringComparison.Ordinal))
            {
                return false;
            }
            signature = new byte[length];
            Array.Copy(data, 4, signature, 0, length);
            issuedKey = key;
            return true;
        }

        private static bool HasHardwareIdentity()
        {
            if (bxt != null && bxt.Length >= 29)
            {
                return true;
            }
            string hardwareId = GetBaseBoardId();
            return hardwareId != null && hardwareId.Length > 0;
        }

        private static string ccf()
        {
            List<string> drives = new List<string>();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(bm.FeatureFlags.bvc(2610));
            foreach (ManagementObject drive in searcher.Get())
            {
                if (drive[bm.FeatureFlags.bvc(2672)] != null && drive[bm.FeatureFlags.bvc(2692)] != null && drive[bm.FeatureFlags.bvc(2692)].ToString() != bm.FeatureFlags.bvc(2722) && drive[bm.FeatureFlags.bvc(2692)].ToString() != bm.FeatureFlags.bvc(2732))
                {
                    drives.Add(drive[bm.FeatureFlags.bvc(2672)].ToString());
                }
            }
            searcher = new ManagementObjectSearcher(bm.FeatureFlags.bvc(2744));
            ManagementObjectCollection media = searcher.Get();
            foreach (string drive in drives)
            {
                foreach (ManagementObject medium in media)
                {
                    if (medium[bm.FeatureFlags.bvc(2814)] != null && medium[bm.FeatureFlags.bvc(2814)].ToString() == drive && medium[bm.FeatureFlags.bvc(2024)] != null)
                    {
                        string serial = medium[bm.FeatureFlags.bvc(2024)].ToString().Trim();
                        if (serial.Length > 0)
                        {
                            return serial;
                        }
                    }
                }
            }
            return "";
        }

        private static string cck()
        {
            string address = "";
            try
            {
                foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                {
                    if (n.NetworkInterfaceType == NetworkInterfaceType.Loopback || n.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
                    {
                        continue;
                    }
                    byte[] bytes = n.GetPhysicalAddress().GetAddressBytes();
                    if (bytes.Length == 0)
                    {
                        continue;
                    }
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        address = address + bytes[i].ToString(bm.FeatureFlags.bvc(1578));
                    }
                    break;
                }
            }
            catch
            {
                address = "";
            }
            return address;
        }

        private sealed class HardwareLicense : License
        {
            private readonly string key;

            internal HardwareLicense(string key)
            {
                this.key = key;
            }

            public override string LicenseKey
            {
                get { return key; }
            }

            public override void Dispose()
            {
            }
        }
    }
}
