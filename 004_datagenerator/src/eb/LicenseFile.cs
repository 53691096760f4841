using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Licensing2;

namespace eb
{
	internal class LicenseFile
	{
		private const string PublicKeyXml = "<RSAKeyValue><Modulus></Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		private const int PublicKeySize = 2048;

		private readonly List<LicenseRecord> licenses;

		private LicenseFile(List<LicenseRecord> licenses)
		{
			this.licenses = licenses;
		}

		public static LicenseFile LoadFromFile(string fileName)
		{
			if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
			{
				return null;
			}
			try
			{
				return Load(File.ReadAllText(fileName, Encoding.UTF8), fileName);
			}
			catch (IOException)
			{
				return null;
			}
			catch (UnauthorizedAccessException)
			{
				return null;
			}
		}

		public static LicenseFile Load(string content, string fileName)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			try
			{
				document.LoadXml(content);
			}
			catch (XmlException)
			{
				return null;
			}
			XmlElement root = document.DocumentElement;
			if (root == null || root.Name != "License")
			{
				return null;
			}
			StringBuilder signedData = new StringBuilder();
			List<XmlElement> products = new List<XmlElement>();
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null && element.Name == "Product")
				{
					products.Add(element);
					signedData.Append(element.OuterXml);
				}
			}
			XmlElement signature = root["Signature"];
			bool signed = IsSigned(signedData.ToString(), signature == null ? null : signature.InnerText);
			List<LicenseRecord> records = new List<LicenseRecord>(products.Count);
			try
			{
				foreach (XmlElement product in products)
				{
					records.Add(LicenseRecord.Read(product, fileName, signed));
				}
			}
			catch (FormatException)
			{
				return null;
			}
			catch (ArgumentException)
			{
				return null;
			}
			catch (OverflowException)
			{
				return null;
			}
			return new LicenseFile(records);
		}

		public IList<LicenseRecord> GetLoadedLicenses()
		{
			return licenses.AsReadOnly();
		}

		private static bool IsSigned(string data, string signature)
		{
			if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(signature))
			{
				return false;
			}
			byte[] signatureBytes;
			try
			{
				signatureBytes = Convert.FromBase64String(signature.Trim());
			}
			catch (FormatException)
			{
				return false;
			}
			byte[] hash;
			using (SHA256 sha = SHA256.Create())
			{
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(data));
			}
			try
			{
				RsaKey key = new RsaKey(PublicKeySize);
				key.FromXmlString(PublicKeyXml);
				return key.YCZFtD4ZVJ(hash, signatureBytes);
			}
			catch (CryptographicException)
			{
				return false;
			}
		}
	}
}
