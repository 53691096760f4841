using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.Utils;

namespace e2CSFfMu7R02eIa5jH
{
	internal class HelpUrlCommand : CommandBase
	{
		private readonly string topic;
		private readonly string extension;

		public HelpUrlCommand(string topic, string extension)
		{
			this.topic = topic;
			this.extension = extension;
		}

		public override void Execute(object parameter)
		{
			MiscUtils.OpenLinkNewWindow(ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.HelpUrl) + topic + extension);
		}
	}
}
