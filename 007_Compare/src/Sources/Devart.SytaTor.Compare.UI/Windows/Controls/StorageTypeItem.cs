/*
 * Wraps a storage type with its localized display text and small image, both resolved once in the
 * constructor. GetLocalizedItems turns a flags value of supported types into an array of items.
 * The array is sized by Count, filled through IsTypeSupported and ordered by a fixed list rather
 * than by enum order. Equality compares type and text, and ToString returns the text, so an item
 * shows its localized name wherever it is turned into a string.
 */
using System;
using System.Drawing;
using System.Linq;
using Devart.SytaTor;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Represents an item for a storage type.
	/// </summary>
	public class StorageTypeItem
	{
		private StorageTypes _type;
		private string _storageTypeString;
		private Image _typeImage;

		/// <summary>
		/// Throws NotSupportedException through GetStorageTypeString for any value that is not one
		/// of the seven cases handled there.
		/// </summary>
		public StorageTypeItem(StorageTypes type)
		{
			_type = type;
			_storageTypeString = GetStorageTypeString(type);
			_typeImage = GetSmallStorageTypesImage(type);
		}

		public StorageTypes StorageType
		{
			get { return _type; }
		}

		public string Text
		{
			get 
			{
				return _storageTypeString;
			}
		}

		public Image TypeImage
		{
			get { return _typeImage; }
			set { _typeImage = value; }
		}


		/// <summary>
		/// The array length comes from Count, while the slots are filled in the order of
		/// allStorages, only for types IsTypeSupported accepts.
		/// </summary>
		public static StorageTypeItem[] GetLocalizedItems(StorageTypes types)
		{
			StorageTypeItem[] result = new StorageTypeItem[Count(types)];
			StorageTypes[] allStorages = new []
			{ 
				StorageTypes.Database,
				StorageTypes.Project,
				StorageTypes.Backup,
				StorageTypes.ScriptsFolder,
				StorageTypes.SourceControl,
				StorageTypes.Snapshot,
				StorageTypes.VersionedSnapshot 
			};
			int index = 0;
			for (int i = 0; i < allStorages.Length; i++)
			{
				if (IsTypeSupported(types, allStorages[i]))
				{
					result[index++] = new StorageTypeItem(allStorages[i]); 
				}
			}
			return result;
		}

		public static  bool IsTypeSupported(StorageTypes supportedTypes, StorageTypes checkedType)
		{
			// Requires every bit of checkedType to be present. Example: with supportedTypes
			// 0b0101, a checkedType of 0b0100 gives 0b0100 and is supported, while 0b0110 gives
			// 0b0100 and is not.
			return (supportedTypes & checkedType) == checkedType;
		}

		public static int Count(StorageTypes supportedTypes)
		{
			int count = 0;
			// Counts distinct enum values that share at least one bit with supportedTypes.
			// Distinct drops values that repeat under aliased names, and a zero-valued member
			// never counts because its AND is zero.
			foreach (StorageTypes storType in Enum.GetValues(typeof(StorageTypes)).Cast<StorageTypes>().Distinct())
			{
				if ((supportedTypes & storType) != 0)
					count++;
			}
			return count;
		}

		public override string ToString()
		{
			return _storageTypeString;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Null or a non-StorageTypeItem argument gives false; otherwise both the storage type
			// and the localized text must match.
			StorageTypeItem objInfo = obj as StorageTypeItem;
			if (objInfo == null)
				return false;

			return (objInfo.StorageType == StorageType && objInfo.Text == Text);
		}

		public static Image GetSmallStorageTypesImage(StorageTypes providerType)
		{
			// Any type not listed in the switch keeps this data-folder image as a fallback.
			int imgIndex = (int) Images16.comparison_datafolder;
			switch (providerType)
			{
				case StorageTypes.Project:
					imgIndex = (int) Images16.objectSrc_branchHS;
					break;

				case StorageTypes.Database:
					imgIndex = (int) Images16.connection_database;
					break;

				case StorageTypes.Backup:
					imgIndex = 1820;
					break;

				case StorageTypes.Snapshot:
					imgIndex = (int) Images16.dbschema_sqlcolor;
					break;

				case StorageTypes.ScriptsFolder:
					imgIndex = (int) Images16.copyitems16_datasync;
					break;

				case StorageTypes.SourceControl:
					imgIndex = 1821;
					break;

				case StorageTypes.VersionedSnapshot:
					imgIndex = 1821;
					break;

			}
			Image image = ServiceManager.Images.GetImage(imgIndex, Devart.Shell.SkinColors.ColorfulGray);
			// The chosen index is stored in the image's Tag, so the index travels with the
			// returned image.
			image.Tag = imgIndex;
			return image;
		}

		public static string GetStorageTypeString(StorageTypes type)
		{
			// Unlike GetSmallStorageTypesImage, which falls back to a default image, this throws
			// NotSupportedException for unlisted values, with the message formatted in the
			// invariant culture.
			switch (type)
			{
				case StorageTypes.Database:
					return SR.DataSourceType_Database;
				
				case StorageTypes.Snapshot:
					return SR.DataSourceType_Snapshot;

				case StorageTypes.Project:
					return SR.DataSourceType_Project;
					
				case StorageTypes.Backup:
					return SR.DataSourceType_Backup;

				case StorageTypes.ScriptsFolder:
					return SR.DataSourceType_ScriptsFolder;

				case StorageTypes.SourceControl:
					return SR.DataSourceType_SourceControl;

				case StorageTypes.VersionedSnapshot:
					return SR.DataSourceType_VersionedSnapshot;

				default:
					throw new NotSupportedException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Storage type {0} is not supported", type));
			}
			
		}
	}
}
