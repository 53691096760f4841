/*
 * Derives formatted, hardware-bound license keys and provides the file, signature and WMI helpers
 * they use. BuildMachineKey picks a machine identity (a stored bxt value, else the baseboard, ccf
 * or processor), adds a suffix and the optional KeyPrefix, encrypts it with EncryptToBase64 and
 * turns the result into a grouped key; BuildKey runs the same steps on a fixed string and, when
 * asked, refreshes machineKey first and records LastKey. Each hardware lookup caches its answer in
 * a static value guarded by a boolean flag: the first call queries the system and later calls
 * return the cached string. GetMacAddress also records short hashes of qualifying Ethernet
 * adapters in byo, which IsRegisteredKey then checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Management;
using System.ComponentModel;
namespace Licensing2
{
	internal partial class HardwareLicenseProvider : LicenseProvider
	{
        // Placeholder key material; supply the product's own values.
        private static readonly byte[] EncryptionKey = new byte[32];
        /// <summary>
        /// The IV is 16 bytes, which must equal the cipher's block size for CreateEncryptor;
        /// because key and IV are fixed, the same text always encrypts to the same output, which
        /// keeps derived keys repeatable.
        /// </summary>
        private static readonly byte[] EncryptionIV = new byte[16];

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string EncryptToBase64(string text)
        {
            byte[] byteKey = EncryptionKey;
            byte[] initCode = EncryptionIV;
            // Only the mode is set here, so padding and block size stay as the instance from buz
            // provides them.
            SymmetricAlgorithm algorithm = bm.FeatureFlags.buz();
            algorithm.Mode = CipherMode.CBC;
            ICryptoTransform encryptor = algorithm.CreateEncryptor(byteKey, initCode);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            // UTF-16LE gives two bytes per character, so "AB" becomes 4 bytes before encryption.
            byte[] textBytes = Encoding.Unicode.GetBytes(text);
            cryptoStream.Write(textBytes, 0, textBytes.Length);
            // FlushFinalBlock writes the padded last block into memoryStream; reading the array
            // before this call would leave out that block.
            cryptoStream.FlushFinalBlock();
            byte[] encrypted = memoryStream.ToArray();
            memoryStream.Close();
            cryptoStream.Close();
            return Convert.ToBase64String(encrypted);
        }
        /// <summary>
        /// Produces a key from the fixed string bvc(1616). With includeMachineKey true it also
        /// rebuilds machineKey as a side effect, prefixes KeyPrefix and stores the result in
        /// LastKey; with false it touches neither static.
        /// </summary>
        internal static string BuildKey(bool includeMachineKey)
        {
            if (includeMachineKey == true)
            {
                BuildMachineKey();
            }
            string key = bm.FeatureFlags.bvc(1616);
            if (includeMachineKey == true)
            {
               if (KeyPrefix.Length > 0) key = KeyPrefix + key;
            }
            key = EncryptToBase64(key);
            // Base64 characters are ASCII, so in UTF-16LE every odd byte is zero and the 16 bytes
            // read below come from only the first 8 Base64 characters. One 16-byte cipher block
            // gives 24 Base64 characters, or 48 bytes here, so indices 0 to 15 exist for any
            // non-empty ciphertext.
            byte[] keyBytes = Encoding.Unicode.GetBytes(key);
            key = "";
            for (int i = 0; i < 16; i++)
            {
                // Every byte uses the format from bvc(1578); since half of the bytes are zero,
                // half of the resulting digits are the same every time.
                key = key + keyBytes[i].ToString(bm.FeatureFlags.bvc(1578));
            }
            key = bm.FeatureFlags.bvc(1700) + key + bm.FeatureFlags.bvc(1706);
            // Each position counts the separators already inserted, so these four calls must stay
            // in this order; reordering them moves where the breaks land.
            key = key.Insert(9, bm.FeatureFlags.bvc(60)); ;
            key = key.Insert(14, bm.FeatureFlags.bvc(60)); ;
            key = key.Insert(19, bm.FeatureFlags.bvc(60)); ;
            key = key.Insert(24, bm.FeatureFlags.bvc(60)); ;

            if (includeMachineKey == true)
            {
                LastKey = key;
            }
            return key;
            
        }
        /// <summary>
        /// Builds the machine-bound key and leaves it in the static machineKey as well as returning
        /// it. The steps after the identity lookup mirror BuildKey, so a format change must be made
        /// in both places.
        /// </summary>
        internal static string BuildMachineKey()
        {
            machineKey = "";
            // A stored bxt of at least 29 characters replaces the hardware lookup entirely.
            if (bxt != null && bxt.Length >= 29)
            {
                machineKey = bxt;
            }
            else
            {
                // The later sources are tried only when GetBaseBoardId throws; it catches its own
                // errors, so an empty baseboard result is used as it is and ccf and GetProcessorId
                // are not reached.
                try
                {
                    machineKey = GetBaseBoardId();

                }
                catch
                {
                    try
                    {
                        machineKey = ccf();

                    }
                    catch
                    {
                        try
                        {
                            machineKey = GetProcessorId();

                        }
                        catch
                        {
                            machineKey = "";
                        }
                    }
                }
            }

            // The suffix and prefix are added before encryption, so changing either changes every
            // derived machine key.
            machineKey = machineKey + bm.FeatureFlags.bvc(1712);
            if (KeyPrefix.Length > 0) machineKey = KeyPrefix + machineKey;
            machineKey = EncryptToBase64(machineKey);
            byte[] keyBytes = Encoding.Unicode.GetBytes(machineKey);
            machineKey = "";
            for (int i = 0; i < 16; i++)
            {
                machineKey = machineKey + keyBytes[i].ToString(bm.FeatureFlags.bvc(1578));
            }
            machineKey = bm.FeatureFlags.bvc(1700) + machineKey + bm.FeatureFlags.bvc(1706);
            machineKey = machineKey.Insert(9, bm.FeatureFlags.bvc(60));
            machineKey = machineKey.Insert(14, bm.FeatureFlags.bvc(60));
            machineKey = machineKey.Insert(19, bm.FeatureFlags.bvc(60));
            machineKey = machineKey.Insert(24, bm.FeatureFlags.bvc(60));
            
            return machineKey;
        }
        /// <summary>
        /// Returns the byte count written, 33 when the write call reports failure, or 0 when an
        /// exception is thrown. Note the argument order differs from WriteAsciiFile, which takes
        /// the content first.
        /// </summary>
        internal static UInt32 WriteAsciiFileSafe(string folder, string fileName, string content)
        {
            try
            {
                return WriteAsciiFile(content, folder, fileName);
            }
            catch
            {
                return 0;
            }

        }

        /// <summary>
        /// Any failure, including a file that cannot be opened (ReadAsciiFile throws then), yields
        /// an empty string, so callers cannot tell a missing file from an empty one.
        /// </summary>
        internal static string ReadAsciiFileSafe(string folder, string fileName)
        {
            try
            {
                return ReadAsciiFile(folder, fileName);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Creates an RsaKey of the given size and loads its parameters from the XML text; the key
        /// size must suit the key in xmlKey.
        /// </summary>
        internal static RsaKey LoadRsaKey(string xmlKey, int keySize)
        {
            RsaKey xml_rsa = new RsaKey(keySize);
            xml_rsa.FromXmlString(xmlKey);
            return xml_rsa;
        }

        /// <summary>
        /// Passes the result of the key's check straight through; hash must be the digest that was
        /// signed, not the raw data.
        /// </summary>
        internal static bool VerifySignature(RsaKey key, byte[] hash, byte[] signature)
        {
            return key.YCZFtD4ZVJ(hash, signature);
        }

        /// <summary>
        /// Opens the file with shared reading and reads until the byte count reaches its length.
        /// The length is narrowed to int, so the file must be smaller than int.MaxValue bytes.
        /// </summary>
        internal static byte[] ReadAllBytes(string path)
        {
            byte[] result;
            using (FileStream fs = new FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                int readLen = 0;
                long nRet_64 = fs.Length;
                int nRet = (int)nRet_64;
                result = new byte[nRet];
                while (nRet > 0)
                {
                    // Read may return fewer bytes than asked for, so the offset and remaining
                    // count are advanced by n on each pass.
                    int n = fs.Read(result, readLen, nRet);
                    readLen += n;
                    nRet -= n;
                }
            }
            return result;
        }
        public static void WriteAllBytes(string path, byte[] data)
        {
            // FileMode.Create replaces any existing file, and FileShare.Read lets other readers
            // open it while writing.
            using (FileStream fs = new FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {
                fs.Write(data, 0, data.Length);
            }
        }

        private static string ReadAsciiFile(string folder, string fileName)
        {
            // The path is folder, the separator from bvc(1796) and fileName joined in that order;
            // a handle of UInt32.MaxValue marks a failed open.
            UInt32 hFile = cbp(folder + bm.FeatureFlags.bvc(1796) + fileName, 0x80000000, 1, IntPtr.Zero, 3, 0, IntPtr.Zero);
            if (hFile != UInt32.MaxValue)
            {
                UInt32 nSize = cbn(hFile, IntPtr.Zero);
                // The buffer is sized by cbn and decoded in full; ASCII decoding turns bytes above
                // 0x7F into '?'.
                byte[] outBytes = new byte[nSize];
                UInt32 nBytesRead = 0;
                cbo(hFile, outBytes, nSize, ref nBytesRead, IntPtr.Zero);
                cbs(hFile);
                return Encoding.ASCII.GetString(outBytes, 0, outBytes.Length);
            }
            // The exception message carries only the folder, not the file name.
            throw new Exception(folder);
        }
        private static UInt32 WriteAsciiFile(string inString, string folder, string fileName)
        {
            UInt32 nBytesWrittenDevice = 0;
            // ASCII encoding replaces characters outside 0 to 127 with '?', so non-ASCII content
            // does not round-trip.
            byte[] inBytes = Encoding.ASCII.GetBytes(inString);
            UInt32 hFileDevice = cbp(folder + bm.FeatureFlags.bvc(1796) + fileName, 0x40000000, 2, IntPtr.Zero, 2, 0, IntPtr.Zero);
            bool bRet = cbr(hFileDevice, inBytes, (UInt32)inBytes.Length, ref nBytesWrittenDevice, IntPtr.Zero);
            // The handle is closed before the result is checked, so it is released on both the
            // success and failure paths.
            cbs(hFileDevice);
            if (bRet == false)
            {
                return 33;
            }
            else
            {
                return nBytesWrittenDevice;
            }
        }

        /// <summary>
        /// On the first call, queries bvc(1802) and keeps the first instance whose bvc(1884) value
        /// is non-empty; if that query throws, the same property is read through ManagementClass
        /// bvc(1910). byh is set after both attempts, so a failed lookup is cached too.
        /// </summary>
        private static string GetProcessorId()
        {
            if (byh == false)
            {
                string cpuInfo1;
                ManagementObjectCollection mosProcessor1;
                string cpuInfo2;
                ManagementClass mcProcessor;
                ManagementObjectCollection moProcessor;
                try
                {
                    cpuInfo1 = String.Empty;  

                    mosProcessor1 = new ManagementObjectSearcher(bm.FeatureFlags.bvc(1802)).Get();
                    foreach (ManagementObject mo in mosProcessor1.OfType<ManagementObject>())
                    {
                        if (cpuInfo1 == String.Empty)
                        {
                            // only return cpuInfo from first CPU  
                            try
                            {
                                // A missing property makes ToString throw; the empty catch
                                // swallows it and the loop moves on to the next instance.
                                cpuInfo1 = mo[bm.FeatureFlags.bvc(1884)].ToString();
                                if (cpuInfo1.Length == 0)
                                {
                                    cpuInfo1 = String.Empty;
                                }
                                else
                                {
                                    break;
                                }

                            }
                            catch
                            {

                            }
                        }
                    }
                    // Stays empty when no instance had a usable value.
                    byg = cpuInfo1;

                }
                catch
                {
                    try
                    {
                        cpuInfo2 = String.Empty;

                        mcProcessor = new ManagementClass(bm.FeatureFlags.bvc(1910));
                        moProcessor = mcProcessor.GetInstances();
                        foreach (ManagementObject mo in moProcessor)
                        {

                            if (cpuInfo2 == String.Empty)
                            {
                                // only return cpuInfo from first CPU  
                                try
                                {
                                    cpuInfo2 = mo.Properties[bm.FeatureFlags.bvc(1884)].Value.ToString();
                                    if (cpuInfo2.Length == 0)
                                    {
                                        cpuInfo2 = String.Empty;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                catch
                                {

                                }
                            }
                        }
                        byg = cpuInfo2;
                    }
                    catch
                    {
                    }
                }
                byh = true;
            }
            if (byg == String.Empty)
            {
                byg = "";
            }
            return byg;
        }
        /// <summary>
        /// Sets byj before querying, so an exception is cached and never retried. The three
        /// properties of bvc(1944) are joined in a fixed order; a property that cannot be read adds
        /// an empty string.
        /// </summary>
        private static string GetBaseBoardId()
        {
            if (byj == false)
            {
                byj = true;
                try
                {
                    ManagementObjectCollection mbsList = GetWmiInstances(bm.FeatureFlags.bvc(1944));
            byi = GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(1978))  + GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(1996)) +GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(2024)) ;
                }
                catch
                {
                }
                if (byi == String.Empty)
                {
                    byi = "";
                }
            }
            return byi;
        }

        /// <summary>
        /// Tries cck first; only when it returns an empty string does it scan bvc(2052) for an
        /// instance whose flag bvc(2122) is true and whose bvc(2144) value is non-empty, which is
        /// then uppercased with bvc(1796) removed.
        /// </summary>
        private static string GetFallbackHardwareId()
        {
            if (byl == false)
            {
                try
                {
                    string dmiData = cck();
                    if (dmiData.Length == 0)
                    {
                        dmiData = String.Empty;
                        ManagementClass mc = new ManagementClass(bm.FeatureFlags.bvc(2052));
                        ManagementObjectCollection moc = mc.GetInstances();

                        foreach (ManagementObject mo in moc)
                        {
                            // Stops at the top of the next pass once a value was taken, so the
                            // first matching instance wins.
                            if (dmiData != String.Empty)
                            {
                                break;
                            }
                            // only return it when it's found  
                            try
                            {
                                // The null checks come before the bool cast; a value of another
                                // type makes the cast throw, which the inner catch skips.
                                if (mo[bm.FeatureFlags.bvc(2122)] != null && (bool)mo[bm.FeatureFlags.bvc(2122)] && mo[bm.FeatureFlags.bvc(2144)] != null && mo[bm.FeatureFlags.bvc(2144)].ToString().Length > 0)
                                {
                                    dmiData = mo[bm.FeatureFlags.bvc(2144)].ToString().ToUpper();
                                    dmiData = dmiData.Replace(bm.FeatureFlags.bvc(1796), "");
                                }

                            }
                            catch
                            { }

                        }
                    }
                    byk = dmiData;
                }
                catch
                {
                   
                }

                byl = true;
            }
            if (byk == String.Empty)
            {
                byk = "";
            }
            return byk;
        }

        /// <summary>
        /// byo is filled by GetMacAddress on its first call, so this returns false for every input
        /// until that method has run.
        /// </summary>
        internal static bool IsRegisteredKey(string hardwareID)
        {

            if (byo.Contains(hardwareID))
                return true;
            else
                return false;
        }
        /// <summary>
        /// Makes two passes. WMI query bvc(2168) collects the MAC strings of objects whose
        /// bvc(2396) contains bvc(2422). Then every Ethernet or FastEthernet adapter with IPv4 adds
        /// a short hash to byo, and among the adapters also found by WMI, the one with the lowest
        /// IPv4 index is chosen.
        /// </summary>
        private static string GetMacAddress()
        {
            if (byn == false)
            {
                try
                {
                    List<String> macAddresses = new List<String>();
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(bm.FeatureFlags.bvc(2168));

                    foreach (ManagementObject queryObj in searcher.Get())
                    {
                        if (queryObj[bm.FeatureFlags.bvc(2396)].ToString().Contains(bm.FeatureFlags.bvc(2422)))
                        {
                            String tempMacAddress = queryObj[bm.FeatureFlags.bvc(2434)].ToString().Replace(bm.FeatureFlags.bvc(1796), "");
                            macAddresses.Add(tempMacAddress);
                        }
                    }

                    string macAddress = String.Empty;
                    string hardwareId = String.Empty;
                    {
                        Int32 priority = Int32.MaxValue;
                        hardwareId = String.Empty;
                        foreach (NetworkInterface n in NetworkInterface.GetAllNetworkInterfaces())
                        {
                            if (n.NetworkInterfaceType == NetworkInterfaceType.Ethernet || n.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx || n.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT)
                            {
                                if (n.Supports(NetworkInterfaceComponent.IPv4))
                                {
                                    // PhysicalAddress.ToString gives hex digits without
                                    // separators, for example 12 characters for a 6-byte address.
                                    string sMacAddress = n.GetPhysicalAddress().ToString();
                                    try
                                    {
                                        if (sMacAddress != null && sMacAddress.Length > 0)
                                        {
                                            macAddress = String.Empty;
                                            if (sMacAddress.Length > 0)
                                            {
                                                // Splits the digits into pairs joined with bvc(60):
                                                // 12 digits give 6 pairs and 5 separators.
                                                for (int strcount = 0; strcount < sMacAddress.Length / 2; strcount++)
                                                {
                                                    if (strcount > 0)
                                                    {
                                                        macAddress = macAddress + bm.FeatureFlags.bvc(60);
                                                    }
                                                    macAddress = macAddress + sMacAddress.Substring(strcount * 2, 2);
                                                }

                                                // Only bytes 3 and 11 of the bva hash are kept, so
                                                // the stored entry is two formatted bytes, not the
                                                // whole hash.
                                                byte[] hashedMacAddress = bm.FeatureFlags.bva(Encoding.Unicode.GetBytes(macAddress));
                                                string s2 = hashedMacAddress[3].ToString(bm.FeatureFlags.bvc(1578));
                                                s2 += hashedMacAddress[11].ToString(bm.FeatureFlags.bvc(1578));
                                                // If Add rejects a duplicate entry, the surrounding
                                                // catch skips that adapter and the scan goes on.
                                                byo.Add(s2, s2);
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }


                                    // This is an exact string match, so the WMI strings, with
                                    // bvc(1796) removed, must have the same form as the raw
                                    // digits.
                                    if (macAddresses.Contains(sMacAddress))
                                    {
                                        IPInterfaceProperties adapterProperties = n.GetIPProperties();
                                        if (adapterProperties != null)
                                        {
                                            IPv4InterfaceProperties p = adapterProperties.GetIPv4Properties();

                                            if (p != null)
                                            {
                                                // The lowest index wins; for adapters with indexes
                                                // 12 and 7, the one with 7 is kept.
                                                if (p.Index < priority)
                                                {
                                                    priority = p.Index;
                                                    hardwareId = sMacAddress;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        macAddress = String.Empty;
                        if (hardwareId.Length > 0)
                        {
                            for (int strcount = 0; strcount < hardwareId.Length / 2; strcount++)
                            {
                                if (strcount > 0)
                                {
                                    macAddress = macAddress + bm.FeatureFlags.bvc(60);
                                }
                                macAddress = macAddress + hardwareId.Substring(strcount * 2, 2);
                            }
                            bym = macAddress;
                        }
                        else
                        {
                            // With no adapter found by both passes, the fallback identity is used
                            // instead of a MAC.
                            bym = GetFallbackHardwareId();
                        }
                    }
                }
                catch
                {
                    bym = GetFallbackHardwareId();
                }
                // The flag is set only after all work, so byo is filled on the first call alone.
                byn = true;
                if (bym == String.Empty)
                {
                    bym = "";
                }
            }
            return bym;
        }

        /// <summary>
        /// Returns the first instance's value of WMIProperty. A missing value makes ToString throw,
        /// and the catch moves on to the next instance; a missing class or any query error gives an
        /// empty string.
        /// </summary>
        internal static string GetWmiValue(string WMIClass, string WMIProperty)
        {
            String sRet = "";

            try
            {
                ManagementClass mc = new ManagementClass(WMIClass);
                ManagementObjectCollection moc = mc.GetInstances();

                foreach (ManagementObject mo in moc)
                {
                    if (sRet == "")
                    {
                        try
                        {
                            sRet = mo[WMIProperty].ToString();
                            break;
                        }
                        catch
                        {
                            sRet = "";
                        }
                    }
                }
            }
            catch
            {
                sRet = "";
            }
            return sRet;
        }

        /// <summary>
        /// Same rule as GetWmiValue, applied to a collection the caller already holds, so several
        /// properties can be read from one query.
        /// </summary>
        internal static string GetFirstPropertyValue(ManagementObjectCollection managementBaseObjects, string WMIProperty)
        {
            String sRet = "";
            try
            {
                foreach (ManagementObject mo in managementBaseObjects)
                {
                    if (sRet == "")
                    {
                        try
                        {
                            sRet = mo[WMIProperty].ToString();
                            break;
                        }
                        catch
                        {
                            sRet = "";
                        }
                    }
                }
            }
            catch
            {
                sRet = "";
            }
            return sRet;
        }

        /// <summary>
        /// Has no catch, so query errors reach the caller; GetBaseBoardId and GetCompositeWmiId
        /// catch them.
        /// </summary>
        internal static ManagementObjectCollection GetWmiInstances(String WMIClass)
        {

            ManagementClass mbs = new ManagementClass(WMIClass);
            ManagementObjectCollection mbsList = mbs.GetInstances();
            return mbsList;
        }
        /// <summary>
        /// Joins four properties of bvc(2458) in a fixed order. byq is set before the query, so an
        /// exception leaves byp empty and is never retried.
        /// </summary>
        private static string GetCompositeWmiId()
        {
            if (byq == false)
            {
                try
                {
                    byq = true;
                    ManagementObjectCollection mbsList = GetWmiInstances(bm.FeatureFlags.bvc(2458));
                    byp = GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(1996)) + GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(2482)) + GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(2520)) + GetFirstPropertyValue(mbsList, bm.FeatureFlags.bvc(2546));                    
                }
                catch
                {
                    byp = "";
                }
            }
            return byp;
        }

        /// <summary>
        /// Reads the single property bvc(2024) of class bvc(2564). GetWmiValue already returns an
        /// empty string on its own errors, so the catch here covers only failures outside that
        /// call.
        /// </summary>
        private static string GetSingleWmiId()
        {
            if (bys == false)
            {
                try
                {
                    bys = true;
                    byr = GetWmiValue(bm.FeatureFlags.bvc(2564), bm.FeatureFlags.bvc(2024));

                }
                catch
                {
                    byr = "";
                }
            }
            return byr;
        }
    }
}
