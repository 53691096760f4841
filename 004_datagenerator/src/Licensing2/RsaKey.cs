using System;
using System.Security.Cryptography;
using System.Xml;

namespace Licensing2
{
    internal class RsaKey
    {
        private readonly int keySize;
        private byte[] modulus;
        private byte[] exponent;

        internal RsaKey(int keySize)
        {
            this.keySize = keySize;
        }

        internal void FromXmlString(string xmlString)
        {
            modulus = null;
            exponent = null;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.LoadXml(xmlString);
            XmlElement root = document.DocumentElement;
            if (root == null || root.Name != "RSAKeyValue")
            {
                throw new CryptographicException("RSAKeyValue expected.");
            }
            byte[] keyModulus = ReadValue(root, "Modulus");
            byte[] keyExponent = ReadValue(root, "Exponent");
            if (keyModulus.Length == 0 || keyExponent.Length == 0)
            {
                return;
            }
            modulus = keyModulus;
            exponent = keyExponent;
        }

        internal bool YCZFtD4ZVJ(byte[] hash, byte[] signature)
        {
            if (modulus == null || exponent == null || hash == null || signature == null)
            {
                return false;
            }
            if (modulus.Length * 8 != keySize || signature.Length != modulus.Length)
            {
                return false;
            }
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    RSAParameters parameters = new RSAParameters();
                    parameters.Modulus = modulus;
                    parameters.Exponent = exponent;
                    rsa.ImportParameters(parameters);
                    return rsa.VerifyHash(hash, CryptoConfig.MapNameToOID("SHA256"), signature);
                }
            }
            catch (CryptographicException)
            {
                return false;
            }
        }

        private static byte[] ReadValue(XmlElement root, string name)
        {
            XmlElement element = root[name];
            if (element == null)
            {
                throw new CryptographicException(name + " expected.");
            }
            string text = element.InnerText.Trim();
            if (text.Length == 0)
            {
                return new byte[0];
            }
            try
            {
                return Convert.FromBase64String(text);
            }
            catch (FormatException e)
            {
                throw new CryptographicException(name + " is not valid.", e);
            }
        }
    }
}
