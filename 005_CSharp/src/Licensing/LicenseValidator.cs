/*
 * Derives a machine-bound key string from hardware details read through WMI and the network
 * interfaces, and offers file and signature helpers around it. GenerateLicenseKey and
 * ComputeMachineKey run their input through EncryptAndEncode. They then turn the first 16 bytes of
 * the UTF-16 form of that Base64 text into a grouped string. Hardware lookups are cached in static
 * fields guarded by per-source resolved flags, so each source is queried at most once per process.
 * GetMacAddress also fills knownMacHashes, which IsKnownMac reads, so IsKnownMac only reports
 * matches after GetMacAddress has run. File access goes through Win32 handle calls, with wrappers
 * that turn exceptions into 0 or an empty string.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;
using Support;

namespace Licensing
{
    partial class LicenseValidator : LicenseProvider
    {
        /// <summary>
        /// Encrypts the UTF-16 bytes of the input with the algorithm from CryptoHelpers.azp in CBC
        /// mode and returns the ciphertext as Base64. Key and IV are the same on every call, so
        /// equal inputs give equal outputs; the key derivations below depend on that to be
        /// repeatable.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string EncryptAndEncode(string str_data)
        {
            byte[] key = new byte[32]; // placeholder key
            byte[] iv = new byte[16]; // placeholder IV
            MemoryStream ms;
            CryptoStream cs;
            SymmetricAlgorithm rmcrypto;
            ICryptoTransform encryptor;
            byte[] tmp;
            byte[] outputArray;
            rmcrypto = CryptoHelpers.azp();
            rmcrypto.Mode = CipherMode.CBC;
            encryptor = rmcrypto.CreateEncryptor(key, iv);
            ms = new MemoryStream();
            cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            tmp = Encoding.Unicode.GetBytes(str_data);
            cs.Write(tmp, 0, tmp.Length);
            // Writes the final padded block into the memory stream; ToArray before this call would
            // miss the last block.
            cs.FlushFinalBlock();
            outputArray = ms.ToArray();
            ms.Close();
            cs.Close();
            return Convert.ToBase64String(outputArray);
        }

        /// <summary>
        /// Builds a key from the fixed azs(1616) text. With updateDefault set, it first refreshes
        /// BasePath, adds KeyPrefix in front and stores the result in DefaultName. Without it, no
        /// prefix is added and no state changes.
        /// </summary>
        internal static string GenerateLicenseKey(bool updateDefault)
        {
            if (updateDefault)
            {
                // The return value is discarded; the call only refreshes BasePath and does not
                // feed into this key.
                ComputeMachineKey();
            }

            string str_hash = CryptoHelpers.azs(1616);

            if (updateDefault && KeyPrefix.Length > 0)
            {
                str_hash = KeyPrefix + str_hash;
            }

            str_hash = EncryptAndEncode(str_hash);

            // Encoding.Unicode is little-endian UTF-16, so each Base64 character becomes its ASCII
            // byte followed by a zero byte. For example "QU" gives 0x51, 0x00, 0x55, 0x00.
            byte[] btr = Encoding.Unicode.GetBytes(str_hash);
            str_hash = "";
            // Only btr[0..15] are used, which are the first 8 Base64 characters interleaved with
            // zero bytes. Each byte is formatted with the azs(1578) format string.
            for (int i = 0; i < 16; i++)
            {
                str_hash += btr[i].ToString(CryptoHelpers.azs(1578));
            }

            str_hash = CryptoHelpers.azs(1700) + str_hash + CryptoHelpers.azs(1706);

            // Each Insert counts positions in the string as already extended by the earlier
            // inserts. The first separator lands at index 9, and each later pair of separators
            // encloses exactly 4 characters, at indexes 10–13, 15–18 and 20–23.
            str_hash = str_hash.Insert(9, CryptoHelpers.azs(60));
            str_hash = str_hash.Insert(14, CryptoHelpers.azs(60));
            str_hash = str_hash.Insert(19, CryptoHelpers.azs(60));
            str_hash = str_hash.Insert(24, CryptoHelpers.azs(60));

            if (updateDefault)
            {
                DefaultName = str_hash;
            }

            return str_hash;
        }

        /// <summary>
        /// Builds the machine key into the static BasePath and returns it, using the same encrypt,
        /// take-16-bytes and group pipeline as GenerateLicenseKey. The hardware text replaces the
        /// fixed string, and KeyPrefix is always applied when non-empty.
        /// </summary>
        internal static string ComputeMachineKey()
        {
            BasePath = "";
            // A cached machine id is reused only when it has at least 29 characters; a null or
            // shorter value triggers a fresh hardware lookup.
            if (cachedMachineId != null && cachedMachineId.Length >= 29)
            {
                BasePath = cachedMachineId;
            }
            else
            {
                // The next source is tried only when the previous call throws. An empty string
                // returned without an exception is kept and goes on through the pipeline.
                try
                {
                    BasePath = GetBiosId();
                }
                catch
                {
                    try
                    {
                        BasePath = ReadMacKey();
                    }
                    catch
                    {
                        try
                        {
                            BasePath = GetProcessorId();
                        }
                        catch
                        {
                            BasePath = "";
                        }
                    }
                }
            }

            // The azs(1712) suffix is appended before KeyPrefix is added, so the prefix always
            // ends up at the very start of the encrypted text.
            BasePath += CryptoHelpers.azs(1712);

            if (KeyPrefix.Length > 0)
            {
                BasePath = KeyPrefix + BasePath;
            }

            BasePath = EncryptAndEncode(BasePath);

            byte[] btr = Encoding.Unicode.GetBytes(BasePath);
            BasePath = "";
            for (int i = 0; i < 16; i++)
            {
                BasePath += btr[i].ToString(CryptoHelpers.azs(1578));
            }

            BasePath = CryptoHelpers.azs(1700) + BasePath + CryptoHelpers.azs(1706);

            BasePath = BasePath.Insert(9, CryptoHelpers.azs(60));
            BasePath = BasePath.Insert(14, CryptoHelpers.azs(60));
            BasePath = BasePath.Insert(19, CryptoHelpers.azs(60));
            BasePath = BasePath.Insert(24, CryptoHelpers.azs(60));

            return (BasePath);
        }

        /// <summary>
        /// Returns the byte count from WriteFileText, or 0 when it throws.
        /// </summary>
        internal static UInt32 SaveFileSafely(string directory, string fileName, string content)
        {
            try
            {
                return WriteFileText(content, directory, fileName);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns the file text, or an empty string when opening or reading throws; a missing file
        /// therefore reads as "".
        /// </summary>
        internal static string ReadFileSafely(string directory, string fileName)
        {
            try
            {
                return ReadFileText(directory, fileName);
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Creates a LicenseData of the given key size and loads the key from XML text; exceptions
        /// from FromXmlString reach the caller.
        /// </summary>
        internal static LicenseData LoadRsaKey(string xmlKey, int keySize)
        {
            LicenseData data = new LicenseData(keySize);
            data.FromXmlString(xmlKey);
            return data;
        }

        /// <summary>
        /// Returns the result of the LicenseData check on the content against the signature.
        /// </summary>
        internal static bool VerifySignature(LicenseData data, byte[] content, byte[] signature)
        {
            return data.FTvRrFlem6(content, signature);
        }

        /// <summary>
        /// Reads the whole file into a buffer sized from the stream length. The loop keeps reading
        /// because a single Read can return fewer bytes than requested, and the offset advances by
        /// each partial count.
        /// </summary>
        internal static byte[] ReadAllBytes(string fName)
        {
            byte[] _Bytes;
            // Open file for reading
            using (System.IO.FileStream _FileStream =
               new System.IO.FileStream(fName, System.IO.FileMode.Open,
                                        System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                Int32 file_offset = 0;
                long iBytes = _FileStream.Length;

                Int32 iNumBytes = (int)iBytes;

                _Bytes = new byte[iNumBytes];

                while (iNumBytes > 0)
                {
                    // Read may return anything from 0 to numBytesToRead.
                    int n = _FileStream.Read(_Bytes, file_offset, iNumBytes);

                    file_offset += n;
                    iNumBytes -= n;
                }
            }

            return _Bytes;
        }

        /// <summary>
        /// FileMode.Create truncates an existing file before writing, so the file ends up holding
        /// exactly the given bytes.
        /// </summary>
        public static void WriteAllBytes(string fName, byte[] _Bytes)
        {
            // Open file for writing
            using (System.IO.FileStream _FileStream =
               new System.IO.FileStream(fName, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read))
            {

                _FileStream.Write(_Bytes, 0, _Bytes.Length);
            }
        }

        /// <summary>
        /// Opens the file with read access and an open-existing disposition, and reads as many
        /// bytes as GetFileSize reports. It decodes them as ASCII, so bytes above 127 come back as
        /// '?'.
        /// </summary>
        private static string ReadFileText(string directory, string fileName)
        {
            UInt32 handle = CreateFile(directory + CryptoHelpers.azs(1796) + fileName,
             0x80000000,
            1,              // share for reading
           (IntPtr)0,
            3,              // existing file only
           (uint)0,
           (IntPtr)0
              );
            // An invalid handle value of all ones means the open failed.
            if (handle != unchecked((UInt32)(-1)))
            {
                UInt32 fileSize = GetFileSize(handle, (IntPtr)0);

                byte[] fileContents = new byte[fileSize];
                UInt32 cb = 0;
                ReadFile(handle, fileContents, fileSize, ref cb, (IntPtr)0);
                CloseHandle(handle);
                return System.Text.Encoding.ASCII.GetString(fileContents, 0, fileContents.Length);
            }
            else
            {
                // The exception carries only the directory text, and ReadFileSafely turns it into
                // an empty string.
                throw new Exception(directory);
            }
        }

        /// <summary>
        /// Encodes the input as ASCII, so characters outside that range are written as '?'. It then
        /// creates or overwrites the file and writes the buffer in one call.
        /// </summary>
        private static UInt32 WriteFileText(String input, String directory, String fileName)
        {
            UInt32 written = 0;
            byte[] buffer = System.Text.Encoding.ASCII.GetBytes(input);
            UInt32 handle = CreateFile(directory + CryptoHelpers.azs(1796) + fileName,
              0x40000000,             // Write-only access
              2,                      // Share for writing
              (IntPtr)0,              // Ignored
              2,                      // Create new, overwrite if exists
              0,                      // non-overlapped
              (IntPtr)0               // No template file
              );

            bool success = WriteFile(handle,
                                        buffer, (UInt32)buffer.Length,
                                        ref written, (IntPtr)0);
            CloseHandle(handle);
            // A failed WriteFile returns 33; otherwise the result is the byte count written.
            if (!success) { return 33; }
            return written;
        }

        // Functions for search each information in client machine
        private static string GetProcessorId()
        {
            // Reads the azs(1884) property through the azs(1802) query. Only if that whole attempt
            // throws does it fall back to the instances of class azs(1910). Per-object exceptions,
            // such as a null property value, are swallowed and the next object is tried.
            if (!processorIdResolved)
            {
                string result = string.Empty;

                try
                {
                    result = string.Empty;
                    // The loop stops at the first object whose value is non-empty, so with several
                    // objects the first usable one wins.
                    ManagementObjectSearcher requestHD = new System.Management.ManagementObjectSearcher(CryptoHelpers.azs(1802));
                    foreach (ManagementObject managementObject in requestHD.Get().OfType<ManagementObject>())
                    {
                        if (result == string.Empty)
                        {
                            try
                            {
                                result = managementObject[CryptoHelpers.azs(1884)].ToString();

                                if (result.Length == 0)
                                {
                                    result = string.Empty;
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

                    cachedProcessorId = result;
                }
                catch
                {
                    try
                    {
                        result = string.Empty;
                        ManagementClass requestHD = new ManagementClass(CryptoHelpers.azs(1910));
                        ManagementObjectCollection managementObject = requestHD.GetInstances();
                        foreach (ManagementObject managementObject1 in managementObject)
                        {
                            if (result == string.Empty)
                            {
                                try
                                {
                                    result = managementObject1.Properties[CryptoHelpers.azs(1884)].Value.ToString();
                                    if (result.Length == 0)
                                    {
                                        result = string.Empty;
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
                        cachedProcessorId = result;
                    }

                    catch
                    {

                    }

                }
                // The flag is set even when both attempts failed, so a failed lookup is not
                // retried and the previous cachedProcessorId is returned.
                processorIdResolved = true;

            }

            if (cachedProcessorId == string.Empty)
            {
                cachedProcessorId = "";
            }
            return cachedProcessorId;
        }

        /// <summary>
        /// Concatenates three property values read from the instances of class azs(1944). Each
        /// value comes from the first instance that yields it, and a missing property contributes
        /// an empty piece.
        /// </summary>
        private static string GetBiosId()
        {
            if (!biosIdResolved)
            {
                // The flag is set before the query, so an exception still marks the source as
                // resolved and later calls skip the query.
                biosIdResolved = true;
                try
                {
                    ManagementObjectCollection moc = GetWmiInstances(CryptoHelpers.azs(1944));

                    string hddid1 = GetWmiValue(moc, CryptoHelpers.azs(1978));

                    string hddid2 = GetWmiValue(moc, CryptoHelpers.azs(1996));

                    string hddid3 = GetWmiValue(moc, CryptoHelpers.azs(2024));

                    cachedBiosId = hddid1 + hddid2 + hddid3;
                }
                catch
                {

                }


                if (cachedBiosId == string.Empty)
                {
                    cachedBiosId = "";
                }
            }

            return cachedBiosId;

        }

        /// <summary>
        /// Uses ReadMacAddress when it returns text. Otherwise it takes the first azs(2052)
        /// instance whose boolean azs(2122) property is true and whose azs(2144) value is
        /// non-empty, uppercased and stripped of azs(1796).
        /// </summary>
        private static string GetBoardId()
        {
            if (!boardIdResolved)
            {
                try
                {
                    string Value = ReadMacAddress();

                    if (Value.Length == 0)
                    {
                        Value = string.Empty;

                        ManagementClass MAC = new ManagementClass(CryptoHelpers.azs(2052));

                        ManagementObjectCollection requestMAC = MAC.GetInstances();

                        // The check at the top of the loop stops at the first match, so later
                        // adapters never replace the chosen value.
                        foreach (ManagementObject result in requestMAC)
                        {
                            if (Value != string.Empty)
                            {
                                break;
                            }

                            try
                            {
                                if (result[CryptoHelpers.azs(2122)] != null && (Boolean)result[CryptoHelpers.azs(2122)] == true && result[CryptoHelpers.azs(2144)] != null && result[CryptoHelpers.azs(2144)].ToString().Length > 0)
                                {
                                    Value = result[CryptoHelpers.azs(2144)].ToString().ToUpper();

                                    Value = Value.Replace(CryptoHelpers.azs(1796), "");
                                }
                            }
                            catch
                            {

                            }
                        }
                    }

                    cachedBoardId = Value;
                }
                catch
                {

                }

                // An exception skips the assignment above, leaving cachedBoardId as it was, yet
                // still marks the source resolved.
                boardIdResolved = true;
            }

            if (cachedBoardId == string.Empty)
            {
                cachedBoardId = "";
            }

            return cachedBoardId;

        }

        /// <summary>
        /// Returns true only for tokens GetMacAddress has added to knownMacHashes, so every call
        /// before that returns false.
        /// </summary>
        internal static Boolean IsKnownMac(string English)
        {
            if (knownMacHashes.Contains(English))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Picks an adapter address and records hash tokens for all qualifying adapters. The result
        /// is the address of the qualifying adapter with the lowest IPv4 interface index among
        /// those the WMI query returned, or GetBoardId when none match or anything throws.
        /// </summary>
        private static string GetMacAddress()
        {
            if (!macAddressResolved)
            {
                try
                {
                    List<string> wirelessMacs = new List<string>();
                    // Collects azs(2434) values, with azs(1796) removed, from adapters whose
                    // azs(2396) text contains azs(2422). They are matched later against
                    // PhysicalAddress.ToString, so they only match when they have that same
                    // unseparated form.
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(CryptoHelpers.azs(2168));
                    foreach (ManagementObject adapter in searcher.Get())
                    {
                        if (adapter[CryptoHelpers.azs(2396)].ToString().Contains(CryptoHelpers.azs(2422)))
                        {
                            string ip = adapter[CryptoHelpers.azs(2434)].ToString().Replace(CryptoHelpers.azs(1796), "");
                            wirelessMacs.Add(ip);
                        }
                    }

                    string bestMac = "";
                    int bestIndex = Int32.MaxValue;
                    string formatted = "";
                    // Only Ethernet-type interfaces that support IPv4 are considered, both for
                    // tokens and for selection.
                    foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        if (nic.NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                           nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx ||
                           nic.NetworkInterfaceType == NetworkInterfaceType.FastEthernetT)
                        {
                            if (nic.Supports(NetworkInterfaceComponent.IPv4))
                            {
                                string physical = nic.GetPhysicalAddress().ToString();
                                try
                                {
                                    if (physical != null && physical.Length > 0)
                                    {
                                        formatted = "";
                                        if (physical.Length > 0)
                                        {
                                            // PhysicalAddress.ToString gives hex digits with no
                                            // separators. "001122AABBCC" has 12 digits, so 6 pairs
                                            // are joined with azs(60) between them.
                                            for (int i = 0; i < physical.Length / 2; i++)
                                            {
                                                if (i > 0)
                                                {
                                                    formatted += CryptoHelpers.azs(60);
                                                }

                                                formatted += physical.Substring(i * 2, 2);
                                            }

                                            // The token is bytes 3 and 11 of the azq result over
                                            // the UTF-16 formatted address, each formatted with
                                            // azs(1578) and concatenated.
                                            byte[] gen = CryptoHelpers.azq(Encoding.Unicode.GetBytes(formatted));
                                            string itoken = gen[3].ToString(CryptoHelpers.azs(1578));

                                            itoken += gen[11].ToString(CryptoHelpers.azs(1578));

                                            // Any exception here, including one from Add, is
                                            // swallowed, so the adapter still takes part in the
                                            // selection below.
                                            knownMacHashes.Add(itoken, itoken);
                                        }
                                    }
                                }
                                catch
                                {

                                }

                                if (wirelessMacs.Contains(physical))
                                {
                                    IPv4InterfaceProperties ipv4 = nic.GetIPProperties().GetIPv4Properties();
                                    // A strictly lower index replaces the current pick, so on
                                    // equal indexes the first adapter seen is kept.
                                    if (ipv4 != null && ipv4.Index < bestIndex)
                                    {
                                        bestIndex = ipv4.Index;
                                        bestMac = physical;
                                    }
                                }

                            }
                        }
                    }

                    formatted = "";

                    // The chosen address is formatted into pairs the same way as for the tokens
                    // before it is cached.
                    if (bestMac.Length > 0)
                    {
                        for (int i = 0; i < bestMac.Length / 2; i++)
                        {
                            if (i > 0)
                            {
                                formatted += CryptoHelpers.azs(60);
                            }

                            formatted += bestMac.Substring(i * 2, 2);
                        }

                        cachedMacAddress = formatted;

                    }
                    else
                    {
                        cachedMacAddress = GetBoardId();
                    }


                }
                catch
                {

                    cachedMacAddress = GetBoardId();
                }

                // The flag is set on every path, so the address is computed once and reused by
                // later calls.
                macAddressResolved = true;
                if (cachedMacAddress == string.Empty)
                {
                    cachedMacAddress = "";
                }
            }

            return cachedMacAddress;

        }

        /// <summary>
        /// Returns the given property of the first instance of the class that yields a string. An
        /// instance whose read throws, for example on a null value, is skipped. It returns "" when
        /// no instance yields a value or the class cannot be read.
        /// </summary>
        internal static string GetWmiProperty(string className, string type)
        {
            string result = "";
            try
            {
                ManagementClass requestHD = new ManagementClass(className);

                ManagementObjectCollection managementObject = requestHD.GetInstances();

                foreach (ManagementObject managementObject1 in managementObject)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = managementObject1[type].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// Same first-usable-value rule as GetWmiProperty, applied to a collection the caller
        /// already holds. This lets GetBiosId read three properties from one set of instances.
        /// </summary>
        internal static string GetWmiValue(ManagementObjectCollection moc, string propertyName)
        {
            string result = "";
            try
            {
                foreach (ManagementObject managementObject1 in moc)
                {
                    if (result == "")
                    {
                        try
                        {
                            result = managementObject1[propertyName].ToString();
                            break;
                        }
                        catch
                        {
                            result = "";
                        }
                    }
                }
            }
            catch
            {
                result = "";
            }

            return result;
        }

        /// <summary>
        /// No exception handling here; failures reach the caller, which in GetBiosId is caught
        /// there.
        /// </summary>
        internal static ManagementObjectCollection GetWmiInstances(string className)
        {
            ManagementClass requestHD = new ManagementClass(className);

            ManagementObjectCollection managementObject = requestHD.GetInstances();

            return managementObject;
        }
    }
}
