using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using Devart.Shell;
using k;
using Licensing;

namespace eb
{
	internal class LicenseRecord : ILicenseInfo2, IProductInfo
	{
		private const string DateFormat = "yyyy-MM-dd";

		private readonly bool signed;

		private readonly string productName;

		private readonly Version version;

		private readonly int days;

		private readonly DateTime issued;

		private readonly Dictionary<object, object> pluginData;

		private LicenseRecord(string fileName, bool signed, string productName, Version version, string edition, LicenseKind type, int days, DateTime issued, string hardwareId, ILicenseOwner owner, Dictionary<object, object> pluginData)
		{
			FileName = fileName;
			this.signed = signed;
			this.productName = productName;
			this.version = version;
			Edition = edition;
			Type = type;
			this.days = days;
			this.issued = issued;
			HardwareID = hardwareId;
			Owner = owner;
			this.pluginData = pluginData;
		}

		public string FileName { get; private set; }

		public string Edition { get; private set; }

		public string HardwareID { get; private set; }

		public LicenseKind Type { get; private set; }

		public ILicenseOwner Owner { get; private set; }

		public BuildType BuildType
		{
			get { return BuildType.Release; }
		}

		public Icon Icon
		{
			get { return null; }
		}

		public Version Version
		{
			get { return version; }
		}

		public bool Licensed
		{
			get
			{
				if (!signed || DateTime.Today < issued)
				{
					return false;
				}
				return !IsActivated() || GetDaysLeft() <= days;
			}
		}

		public static LicenseRecord Read(XmlElement element, string fileName, bool signed)
		{
			LicenseKind type = (LicenseKind)Enum.Parse(typeof(LicenseKind), Required(element, "Type"), true);
			Version version = Version.Parse(Required(element, "Version"));
			int days = type == LicenseKind.Trial ? int.Parse(Required(element, "Days"), NumberStyles.None, CultureInfo.InvariantCulture) : 0;
			DateTime issued = ReadDate(Required(element, "Issued"));
			ILicenseOwner owner = null;
			XmlElement ownerElement = element["Owner"];
			if (ownerElement != null)
			{
				owner = new LicenseOwner(ownerElement.GetAttribute("FirstName"), ownerElement.GetAttribute("LastName"), ownerElement.GetAttribute("Email"), ReadDate(Required(ownerElement, "SubscriptionExpires")));
			}
			Dictionary<object, object> pluginData = new Dictionary<object, object>();
			pluginData["License"] = element.GetAttribute("Number");
			if (element.HasAttribute("Culture"))
			{
				pluginData["Culture"] = element.GetAttribute("Culture");
			}
			return new LicenseRecord(fileName, signed, Required(element, "Name"), version, element.GetAttribute("Edition"), type, days, issued, element.GetAttribute("HardwareId"), owner, pluginData);
		}

		public bool IsFor(IProductInfo product)
		{
			return string.Equals(productName, product.GetString(ProductInfoString.ProductName), StringComparison.OrdinalIgnoreCase)
				&& product.Version != null && version.Major == product.Version.Major && version.Minor == product.Version.Minor;
		}

		public int GetLicenseLevel()
		{
			return days;
		}

		public bool IsActivated()
		{
			return Type == LicenseKind.Trial;
		}

		public int GetDaysLeft()
		{
			return Math.Max(0, (DateTime.Today - issued).Days + 1);
		}

		public IDictionary<object, object> GetPluginData()
		{
			return pluginData;
		}

		public string GetString(ProductInfoString stringId)
		{
			switch (stringId)
			{
				case ProductInfoString.ProductName:
				case ProductInfoString.Name:
				case ProductInfoString.ProductFullName:
					return productName;
				case ProductInfoString.EditionName:
				case ProductInfoString.Edition:
					return Edition;
				case ProductInfoString.CompactVersion:
					return productName + " " + version.ToString(2);
				default:
					return string.Empty;
			}
		}

		public Image GetImage(ProductImage image)
		{
			return null;
		}

		public Image GetImage(ProductImage image, double scaleX, double scaleY)
		{
			return null;
		}

		private static string Required(XmlElement element, string name)
		{
			if (!element.HasAttribute(name))
			{
				throw new FormatException("The license has no '" + name + "'.");
			}
			return element.GetAttribute(name);
		}

		private static DateTime ReadDate(string value)
		{
			return DateTime.ParseExact(value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None);
		}
	}
}
