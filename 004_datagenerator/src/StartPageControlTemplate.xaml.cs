/*
 * Turns a file path into a CompareItemViewModel for the start page, with a snapshot on the source
 * side and a database connection on the target side. The image, tooltip and label for each side
 * are chosen by ImageKey, so the same three lookups fill both sides. The target's category,
 * database and server come from the ConnectionInfo that the injected resource locator returns for
 * the path.
 */
using System.IO;
using System.Windows;
using Connections;
using Devart.Shell;
using Devart.Shell.Common;
using Imaging2;
using Resources;
using Snapshots;
using z;

namespace Providers
{
	internal sealed class SourceTargetPresenter : IImageProvider
	{
		private IResourceLocator resourceLocator;

		public SourceTargetPresenter(IResourceLocator resourceLocator)
		{
			this.resourceLocator = resourceLocator;
		}

		/// <summary>
		/// Connection gets one 32 by 32 XAML icon and every other key gets another; isItem does not
		/// change the result.
		/// </summary>
		public FrameworkElement GetImage(ImageKey sourceType, bool isItem)
		{
			if (sourceType == ImageKey.Connection)
			{
				return XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(1006, Devart.Shell.SkinColors.ToolWindowTabBackgroundDisabled), 32, 32);
			}
			else
			{
				return XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(2600, Devart.Shell.SkinColors.ToolWindowTabBackgroundDisabled), 32, 32);
			}
		}

		public string GetTooltip(ImageKey sourceType)
		{
			if (sourceType == ImageKey.Connection)
			{
				return "Server:";
			}
			else
				return string.Empty ;
		}

		public string GetLabel(ImageKey sourceType)
		{
			if (sourceType == ImageKey.Connection)
			{
				return GlossaryRes.Database + ":";
			}
			else
				return string.Empty;
		}

        public ViewModelBase CreateViewModel(string path)
        {
            CompareItemViewModel snapShotObject;

            // A missing file yields null, so callers must check for null before using the item.
            if (!File.Exists(path))
                return null;

            snapShotObject = new CompareItemViewModel();
            // Example: for C:\Work\a.dgen, the header is the full path, Title is a.dgen and Path
            // is C:\Work.
            snapShotObject.SetHeaderText(path);
            snapShotObject.Title = Path.GetFileName(path);
            snapShotObject.Path = Path.GetDirectoryName(path);
            snapShotObject.ArrowImage = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(837, Devart.Shell.SkinColors.ToolWindowTabBackgroundDisabled), 32, 32);
            snapShotObject.SetSourceType(ImageKey.Snapshot);
            snapShotObject.SourceServer = "sytaTor";
            snapShotObject.SourceDatabase = "Data Generator";
            // GetImage, GetTooltip and GetLabel read the source type set just above, so
            // SetSourceType must come before these calls.
            snapShotObject.SourceImage = GetImage(snapShotObject.GetSourceType(), true);
            snapShotObject.SourceServerTitle = GetTooltip(snapShotObject.GetSourceType());

            snapShotObject.SourceDatabaseTitle = GetLabel(snapShotObject.GetSourceType());

            snapShotObject.TargetType = ImageKey.Connection;
            snapShotObject.TargetImage = GetImage(snapShotObject.TargetType, true);
            snapShotObject.TargetServerTitle = GetTooltip(snapShotObject.TargetType);
            snapShotObject.TargetDatabaseTitle = GetLabel(snapShotObject.TargetType);

            // The returned ConnectionInfo is used without a null check. Only its category id,
            // database and server are copied; its connection string is not.
            ConnectionInfo connectionInfo = resourceLocator.LocateResource(path);
            snapShotObject.SetTargetCategoryId(connectionInfo.CategoryId);
            snapShotObject.TargetDatabase = connectionInfo.Database;
            snapShotObject.TargetServer = connectionInfo.GetServer();

            return snapShotObject;
        }

    }
}
