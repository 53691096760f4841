using System;
using System.IO;

namespace Devart.Shell
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public sealed class ProductInfoAttribute : Attribute
	{
		public string CompanyName { get; set; }

		public string ProductName { get; set; }

		public string ProductEdition { get; set; }

		public string ProductPrefix { get; set; }

		public string BuildType { get; set; }

		public string ConfigFolderName { get; set; }

		public string ConfigFolderPath
		{
			get
			{
				string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				if (!string.IsNullOrEmpty(CompanyName))
				{
					path = Path.Combine(path, CompanyName);
				}
				if (!string.IsNullOrEmpty(ConfigFolderName))
				{
					path = Path.Combine(path, ConfigFolderName);
				}
				return path;
			}
		}
	}
}
