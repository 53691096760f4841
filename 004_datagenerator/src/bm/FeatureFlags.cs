using System;
using System.Security.Cryptography;

namespace bm
{
    internal static class FeatureFlags
    {
        internal static string bvc(int index)
        {
            switch (index)
            {
                case 60: return "-";
                case 1578: return "X2";
                case 1616: return "Devart.SytaTor.DataGenerator.HardwareKey";
                case 1700: return "{";
                case 1706: return "}";
                case 1712: return "Devart.SytaTor.DataGenerator.MachineSalt";
                case 1796: return ":";
                case 1802: return "SELECT ProcessorId FROM Win32_Processor";
                case 1884: return "ProcessorId";
                case 1910: return "Win32_Processor";
                case 1944: return "Win32_BaseBoard";
                case 1978: return "Product";
                case 1996: return "Manufacturer";
                case 2024: return "SerialNumber";
                case 2052: return "Win32_NetworkAdapterConfiguration";
                case 2122: return "IPEnabled";
                case 2144: return "MACAddress";
                case 2168: return "SELECT MACAddress,PNPDeviceID FROM Win32_NetworkAdapter WHERE MACAddress IS NOT NULL AND PNPDeviceID IS NOT NULL";
                case 2396: return "PNPDeviceID";
                case 2422: return "PCI\\";
                case 2434: return "MACAddress";
                case 2458: return "Win32_BIOS";
                case 2482: return "SMBIOSBIOSVersion";
                case 2520: return "ReleaseDate";
                case 2546: return "Version";
                case 2564: return "Win32_OperatingSystem";
                case 2610: return "SELECT * FROM Win32_DiskDrive";
                case 2672: return "DeviceID";
                case 2692: return "InterfaceType";
                case 2722: return "USB";
                case 2732: return "1394";
                case 2744: return "SELECT * FROM Win32_PhysicalMedia";
                case 2814: return "Tag";
                case 2824: return ".key";
                case 2836: return "No license key was found for this computer.";
                case 2926: return "The license key is not valid.";
                case 2988: return "The license key was issued for another computer.";
                case 3088: return "The hardware key of this computer could not be read.";
                case 3196: return "The license key signature is not valid.";
                case 3278: return "The license check failed.";
                default: throw new ArgumentOutOfRangeException("index");
            }
        }

        internal static SymmetricAlgorithm buz()
        {
            return new RijndaelManaged();
        }

        internal static byte[] bva(byte[] data)
        {
            using (SHA256 algorithm = SHA256.Create())
            {
                return algorithm.ComputeHash(data);
            }
        }
    }
}
