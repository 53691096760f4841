/*
 * Holds what the start page shows for one compare item: a source side and a target side, each with
 * server, database, category, captions, image and snapshot, plus a header, title, path and
 * modified time. Only the image properties raise change notifications, so text values set after
 * binding do not reach the view. The visibility and column-width properties are computed from
 * those values on every read. They hide a side, a category or the modified time when the value
 * behind it is empty or unset.
 */
using System;
using System.Windows;
using Devart.SytaTor.Snapshot;
using Devart.Shell.Common;
using z;

namespace Snapshots
{
	class CompareItemViewModel : ViewModelBase
	{
		ISnapshotInfo sourceSnapshot;
		object sourceImage;
		object targetImage;
		object arrowImage;
		string headerText;
		string title;
		string path;
		string modifiedTitle;
		DateTime modified;
		ImageKey sourceType;
		string sourceServer;
		string sourceServerTitle;
		string sourceDatabase;
		string sourceDatabaseTitle;
		Guid sourceCategoryId;
		string sourceCategory;
		System.Windows.Media.ImageSource sourceCatImage;
		System.Windows.Media.ImageSource targetCatImage;
		ImageKey targetType;
		string targetServer;
		string targetDatabase;
		Guid targetCategoryId;
		string targetCategory;
		string targetServerTitle;
		string targetDatabaseTitle;
		ISnapshotInfo targetSnapshot;
		bool titleEnabled;
		Visibility borderVisible;

		/// <summary>
		/// Titles start enabled; every other field keeps its type default until set.
		/// </summary>
		internal CompareItemViewModel()
		{
			TitleEnabled = true;
		}

		public string GetHeaderText()
		{
			return headerText;
		}

		public void SetHeaderText(string value)
		{
			headerText = value;
		}

		public string Title { get => title; set => title = value; }
		public string Path { get => path; set => path = value; }
		public string ModifiedTitle { get => modifiedTitle; set => modifiedTitle = value; }
		public DateTime Modified { get => modified; set => modified = value; }
		public ImageKey GetSourceType() { return sourceType; }
		public void SetSourceType(ImageKey value) { sourceType = value; }
		public string SourceServer { get => sourceServer; set => sourceServer = value; }
		/// <summary>
		/// The property is typed object, so != compares references. Assigning the same instance
		/// again raises no notification.
		/// </summary>
		public object ArrowImage
		{
			get { return arrowImage; }
			set
			{
				if (arrowImage != value)
				{
					arrowImage = value; OnPropertyChanged("ArrowImage");
				}
			}
		}
		public object SourceImage
		{
			get { return sourceImage; }
			set
			{
				if (sourceImage != value)
				{
					sourceImage = value; OnPropertyChanged("SourceImage");
				}
			}
		}
		public string SourceServerTitle { get => sourceServerTitle; set => sourceServerTitle = value; }
		public string SourceDatabaseTitle { get => sourceDatabaseTitle; set => sourceDatabaseTitle = value; }
		public Guid GetSourceCategoryId() { return sourceCategoryId; }
		public void SetSourceCategoryId(Guid value) { sourceCategoryId = value; }
		public string SourceCategory { get => sourceCategory; set => sourceCategory = value; }
		public System.Windows.Media.ImageSource SourceCategoryImage
		{
			get { return sourceCatImage; }
			set
			{
				if (sourceCatImage != value)
				{
					sourceCatImage = value;
					OnPropertyChanged("SourceCategoryImage");
				}
			}
		}

		public string SourceDatabase { get => sourceDatabase; set => sourceDatabase = value; }
		public ISnapshotInfo GetSourceSnapshot() { return sourceSnapshot; }
		public void SetSourceSnapshot(ISnapshotInfo value) { sourceSnapshot = value; }

		public ImageKey TargetType { get => targetType; set => targetType = value; }
		public string TargetServer { get => targetServer; set => targetServer = value; }
		public string TargetDatabase { get => targetDatabase; set => targetDatabase = value; }
		public Guid GetTargetCategoryId() { return targetCategoryId; }
		public void SetTargetCategoryId(Guid value) { targetCategoryId = value; }
		public string TargetCategory { get => targetCategory; set => targetCategory = value; }

		public object TargetImage 
		{
			get 
			{ 
				return targetImage; 
			}
			set 
			{
				if (targetImage != value)
				{
					targetImage = value; OnPropertyChanged("TargetImage");
				}
			}
		}
		public string TargetServerTitle { get => targetServerTitle; set => targetServerTitle = value; }
		public string TargetDatabaseTitle { get => targetDatabaseTitle; set => targetDatabaseTitle = value; }
		public System.Windows.Media.ImageSource TargetCategoryImage
		{
			get { return targetCatImage; }
			set
			{
				if (targetCatImage != value)
				{
					targetCatImage = value;
					OnPropertyChanged("TargetCategoryImage");
				}
			}
		}

		public ISnapshotInfo GetTargetSnapshot() { return targetSnapshot; }
		public void SetTargetSnapshot(ISnapshotInfo value) { targetSnapshot = value; }

		public bool TitleEnabled { get => titleEnabled; set => titleEnabled = value; }

		/// <summary>
		/// Collapsed, not Hidden, so an item without a category takes no layout space for it.
		/// </summary>
		public Visibility SourceCategoryVisible
		{
			get 
			{
				if (string.IsNullOrEmpty(SourceCategory))
					return Visibility.Collapsed;
				return Visibility.Visible; 
			}
		}

		public Visibility TargetCategoryVisible
		{
			get
			{
				if (string.IsNullOrEmpty(TargetCategory))
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// Visible is the enum's default value, so the border shows until something sets this.
		/// </summary>
		public Visibility BorderVisible { get => borderVisible; set => borderVisible = value; }

		/// <summary>
		/// A side counts as present if it has a server or a database. Example: an empty server with
		/// the database "Data Generator" still shows the source.
		/// </summary>
		public Visibility SourceVisible
		{
			get
			{
				if (!string.IsNullOrEmpty(sourceServer) || !string.IsNullOrEmpty(sourceDatabase))
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		public Visibility TargetVisible
		{
			get
			{
				if (!string.IsNullOrEmpty(targetServer) || !string.IsNullOrEmpty(targetDatabase))
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// The title is checked too, so the database row shows when only its caption is set.
		/// Example: the label "Database:" with an empty database name.
		/// </summary>
		public Visibility TargetDatabaseVisible
		{
			get
			{
				if (!string.IsNullOrEmpty(TargetDatabase) || !string.IsNullOrEmpty(TargetDatabaseTitle))
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Collapsed only when both sides are hidden; one visible side is enough to show the
		/// details.
		/// </summary>
		public Visibility DetailsVisible
		{
			get
			{
				if (SourceVisible != Visibility.Visible && TargetVisible != Visibility.Visible)
					return Visibility.Collapsed;
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// DateTime.MinValue is the field's default, so an item whose Modified was never set hides
		/// its modified time.
		/// </summary>
		public Visibility ModifiedVisible
		{
			get
			{
				if (Modified != DateTime.MinValue)
					return Visibility.Visible;
				return Visibility.Collapsed;
			}
		}

		/// <summary>
		/// A hidden source side gives up its width, because Auto sizes the column to its collapsed
		/// content. A visible source takes one star share of the remaining width.
		/// </summary>
		public GridLength SourceColumnWidth
		{
			get
			{
				if (SourceVisible != Visibility.Visible)
					return GridLength.Auto;
				return new GridLength(1, GridUnitType.Star);
			}
		}
	}
}
