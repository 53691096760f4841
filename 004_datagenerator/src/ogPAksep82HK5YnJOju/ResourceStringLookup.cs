using System;

namespace ogPAksep82HK5YnJOju
{
	internal static class ResourceStringLookup
	{
		public static string Dn2jV6t8SZ(int id)
		{
			switch (id)
			{
				case 19062:
					return "Edition";
				case 19080:
					return "HardwareId";
				case 19104:
					return "LicenseNumber";
				case 19134:
					return "Product";
				case 19214:
					return "Version";
				case 19232:
					return "ActivationKey";
				case 19262:
					return "UseMacHID";
				default:
					throw new ArgumentOutOfRangeException(nameof(id));
			}
		}
	}
}
