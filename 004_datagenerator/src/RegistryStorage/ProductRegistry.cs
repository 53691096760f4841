/*
 * Stores a product's registration under a per-user registry subkey built from two product strings,
 * as three named values: the version, a product string and the encoded registration key.
 * SaveRegistration writes the values, RemoveRegistration deletes them, IsRegistered checks them
 * against the running product, and ReadEncodedString decodes the stored key. Every method finds
 * the subkey through GetProductKeyPath, so all of them work on the same location.
 */
using System;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Microsoft.Win32;
using System.Runtime.CompilerServices;

namespace RegistryStorage
{
    internal class ProductRegistry
    {
        /// <summary>
        /// SaveRegistration and ReadEncodedString both pass these two arrays to the encode and
        /// decode calls, so they must stay the same between saving and reading.
        /// </summary>
        private static byte[] encodingKey = new byte[8];
        private static byte[] encodingVector = new byte[8];

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SaveRegistration(string registrationKey, IProductInfo product)
        {
            RegistryKey key = ProductRegistry.OpenProductKey(product, true);
            // Any failure while writing is swallowed, so callers get no signal that saving failed.
            try
            {
                key.SetValue(StringTable.agbHlOtK9H(18988), (object)product.Version.ToString(3));
                key.SetValue(StringTable.agbHlOtK9H(18836), (object)product.GetString((ProductInfoString)5));
                // IsRegistered and ReadEncodedString read this value back only as a byte array.
                key.SetValue(StringTable.agbHlOtK9H(18878), (object)MiscUtils.EncodeString(registrationKey, ProductRegistry.encodingKey, ProductRegistry.encodingVector));
            }
            catch
            {
            }
            finally
            {
                key.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RemoveRegistration(IProductInfo product)
        {
            try
            {
                RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ProductRegistry.GetProductKeyPath(product), true);
                // No key means nothing was ever saved, so the method returns without doing
                // anything.
                if (registryKey == null)
                    return;
                // Passing false means a missing value is not an error, so removing a partial
                // registration still deletes whatever values exist.
                registryKey.DeleteValue(StringTable.agbHlOtK9H(18988), false);
                registryKey.DeleteValue(StringTable.agbHlOtK9H(18836), false);
                registryKey.DeleteValue(StringTable.agbHlOtK9H(18878), false);
            }
            catch (Exception ex)
            {
                // Failures are traced here and are not rethrown.
                ServiceManager.TraceException(typeof(ProductRegistry), ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsRegistered(IProductInfo product)
        {
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ProductRegistry.GetProductKeyPath(product), true);
            if (registryKey == null)
                return false;
            try
            {
                Version result;
                // Returns true only if all three values exist, the first two as strings and the
                // third as binary. The stored version must also parse and satisfy VersionsDiffer
                // against the running version, and the stored product string must equal the
                // product's current string 5.
                if (registryKey.GetValue(StringTable.agbHlOtK9H(18988), (object)null) is string s && registryKey.GetValue(StringTable.agbHlOtK9H(18836), (object)null) is string str && (registryKey.GetValue(StringTable.agbHlOtK9H(18878), (object)null) is byte[] && s != null) && (str != null && Version.TryParse(s, out result)) && (ProductRegistry.VersionsDiffer(product.Version, result) && product.GetString((ProductInfoString)5) == str))
                {
                    return true;
                }
            }
            finally
            {
                registryKey.Close();
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ReadEncodedString(IProductInfo product)
        {
            RegistryKey registryKey = ProductRegistry.OpenProductKey(product, false);
            if (registryKey == null)
                return string.Empty;
            try
            {
                // A missing or non-binary value reaches DecodeString as null through the as cast.
                return MiscUtils.DecodeString(registryKey.GetValue(StringTable.agbHlOtK9H(18878), (object)null) as byte[], ProductRegistry.encodingKey, ProductRegistry.encodingVector);
            }
            finally
            {
                registryKey.Close();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static RegistryKey OpenProductKey(IProductInfo product, bool create)
        {
            RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(ProductRegistry.GetProductKeyPath(product), true);
            // The non-short-circuit & evaluates both operands. The key is created only when it is
            // absent and create is set, so with create false the caller may get null. The caller
            // owns the returned key and must close it.
            if (registryKey == null & create)
                registryKey = Registry.CurrentUser.CreateSubKey(ProductRegistry.GetProductKeyPath(product));
            return registryKey;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetProductKeyPath(IProductInfo product)
        {
            string str1 = product.GetString((ProductInfoString)7);
            string str2 = product.GetString((ProductInfoString)6);
            // The formatted path is opened relative to HKEY_CURRENT_USER, so each Windows user has
            // a separate registration.
            return string.Format(StringTable.agbHlOtK9H(26110), (object)str1, (object)str2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool VersionsDiffer(Version current, Version stored)
        {
            return current.Major != stored.Major || current.Minor != stored.Minor || current.Build != stored.Build;
        }
    }
}
