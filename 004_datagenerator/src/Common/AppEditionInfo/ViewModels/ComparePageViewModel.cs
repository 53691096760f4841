/*
 * Backs the compare start page, keeping a list of recent comparison files and a list of command
 * items and rebuilding their images when the skin changes. Construction calls Start, which hooks
 * the recent-files service's Changed event and arms a one-shot refresh one second later. If that
 * service is not loaded yet, Start instead waits until the service is created. Each refresh clears
 * FilesItems and rebuilds it through the image provider from existing files with supported
 * extensions. Category names and icons come from a per-category cache that SkinChanged empties.
 * The image provider must be set before the first refresh runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using Devart.SytaTor.StartPage;
using Devart.Shell;
using Devart.Shell.Common;
using Imaging;
using Imaging2;
using ItemCommands;
using RecentFiles;
using RecentFiles2;
using Snapshots;
using Theming;
using cn;
using Timer = System.Windows.Forms.Timer;
using ICommand = System.Windows.Input.ICommand;

namespace ComparePage
{
	internal class ComparePageViewModel : ViewModelBase, IThemeView
	{
		CompareStartPageContent content;

		ObservableCollection<RecentFileViewModel> commandItems;

		ObservableCollection<CompareItemViewModel> filesItems;
		Timer refreshTimer;

		ICategoryService categoryService;

		/// <summary>
		/// Caches category name and image by category id, storing only categories that were found.
		/// </summary>
		Dictionary<Guid, CategoryInfo> categories;

		IImageProvider imageStore;

		readonly ICommand runItemCommand;
		readonly ICommand openRecentCommand;
		/// <summary>
		/// Entries must be lower case with a leading dot, such as ".dgen", because
		/// HasSupportedFileExtension lower-cases the extension before the lookup. While the set is
		/// empty, every recent file is skipped.
		/// </summary>
		readonly HashSet<string> supportedExtensions;

		internal ComparePageViewModel()
		{
			supportedExtensions = new HashSet<string>();
			categories = new Dictionary<Guid, CategoryInfo>();

			runItemCommand = new RunItemCommand();
			openRecentCommand = new OpenRecentFileCommand(this);

			Start();
		}

		public IImageProvider GetImageStore()
		{
			return imageStore;
		}

		public void SetImageStore(IImageProvider value)
		{
			imageStore = value;
		}

		public IStartPageContent View
		{
			get
			{
				if (content == null)
				{
					content = new CompareStartPageContent();
					content.DataContext = this;
				}

				return content;
			}
		}		

		public ICommand GetRunItemCommand()
		{
			return runItemCommand;
		}

		public ICommand GetOpenRecentCommand()
		{
			return openRecentCommand;
		}

		public ObservableCollection<RecentFileViewModel> CommandItems
		{
			get
			{
				if (commandItems == null)
				{
					commandItems = new ObservableCollection<RecentFileViewModel>();
				}

				return commandItems;
			}
		}


		public ObservableCollection<CompareItemViewModel> FilesItems
		{
			get
			{
				if (filesItems == null)
				{
					filesItems = new ObservableCollection<CompareItemViewModel>();
				}

				return filesItems;
			}
		}

		/// <summary>
		/// Returns the live set, so callers register supported extensions by adding to it directly.
		/// </summary>
		public HashSet<string> GetSupportedExtensions()
		{
			return supportedExtensions;
		}

		public void SkinChanged()
		{
			// Emptying the cache makes GetCategoryData rebuild category images instead of
			// returning the ones made before the skin change.
			categories.Clear();

			RecalculateImages();

			RecalculateCategoriesIcons();
		}

		void RecalculateImages()
		{
			foreach (RecentFileViewModel item in CommandItems)
			{
				// Each item's sort order is passed as the image id to the shell image service,
				// rendered in the current window colour at 24 by 24.
				var xaml = ServiceManager.Images.GetXaml(item.GetSortOrder(), SkinColors.WindowColor);
				item.Image = XamlImage.LoadFrameworkElement(xaml, 24, 24);
			}
		}

		void RecalculateCategoriesIcons()
		{
			foreach (CompareItemViewModel item in FilesItems)
			{
				// Source and target sides are checked separately, so an item with only one valid
				// side gets images for that side alone.
				if (item.GetSourceType() != FileCommandType.Invalud)
				{
					CategoryInfo sourceCategoryInfo = GetCategoryData(item.GetSourceCategoryId());
					item.ArrowImage = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(837, SkinColors.WindowColor), 32, 32);
					item.SourceImage = GetImageStore().GetImage(item.GetSourceType(), true);
					item.SourceCategoryImage = sourceCategoryInfo != null ? sourceCategoryInfo.GetCategoryImage() : null;
				}
				if (item.TargetType != FileCommandType.Invalud)
				{
					CategoryInfo targetCategoryInfo = GetCategoryData(item.GetTargetCategoryId());
					item.TargetCategoryImage = targetCategoryInfo != null ? targetCategoryInfo.GetCategoryImage() : null;
					item.TargetImage = GetImageStore().GetImage(item.TargetType, false);
				}
			}
		}

		void Start()
		{
			if (ServiceManager.IsServiceLoaded<IRecentFilesService>())
			{
				ServiceManager.GetService<IRecentFilesService>().Changed += RecentFiles_Changed;

				// A Windows Forms timer ticks on the UI thread. Timer_Tick stops it on the first
				// tick, so this schedules exactly one refresh one second after Start.
				refreshTimer = new Timer();
				refreshTimer.Interval = 1000;
				refreshTimer.Tick += Timer_Tick;
				refreshTimer.Start();
			}
			else
			{
				// Start is retried from ServiceManager_ServiceCreated when the recent-files
				// service appears.
				ServiceManager.ServiceCreated += ServiceManager_ServiceCreated;
			}		
		}

		void RecentFiles_Changed(object sender, EventArgs e)
		{
			RefreshList();
		}

		void Timer_Tick(object sender, EventArgs e)
		{
			refreshTimer.Stop();
			RefreshList();
		}

		void RefreshList()
		{
			// The whole list is rebuilt on every change instead of being merged with the old
			// entries.
			FilesItems.Clear();
			RefreshRecentFileItems();
		}

		void RefreshRecentFileItems()
		{
			foreach (var filePath in ServiceManager.GetService<IRecentFilesService>().RecentFiles)
			{
				// A missing file or an unlisted extension drops the entry silently; for example,
				// "C:\data\job.DGEN" is checked as ".dgen".
				if (!File.Exists(filePath) || !HasSupportedFileExtension(filePath))
					continue;
				// The provider builds the item from the path, and the cast requires it to be a
				// CompareItemViewModel. A null result skips the path.
				CompareItemViewModel fileInfo = (CompareItemViewModel)GetImageStore().CreateViewModel(filePath);
				if (fileInfo != null)
				{
					CategoryInfo categoryInfo = GetCategoryData(fileInfo.GetSourceCategoryId());
					CategoryInfo targetCategoryInfo = GetCategoryData(fileInfo.GetTargetCategoryId());

					fileInfo.SourceCategory = categoryInfo != null ? categoryInfo.GetCategoryName() : null;
					fileInfo.TargetCategory = targetCategoryInfo != null ? targetCategoryInfo.GetCategoryName() : null;
					fileInfo.SourceCategoryImage = categoryInfo != null ? categoryInfo.GetCategoryImage() : null;
					fileInfo.TargetCategoryImage = targetCategoryInfo != null ? targetCategoryInfo.GetCategoryImage() : null;

					FilesItems.Add(fileInfo);
				}
			}
			if (FilesItems.Count == 0)
			{
				FilesItems.Add(new CompareItemViewModel() { Title = Devart.SytaTor.StudioSR.RecentFilesControl_NoRecentProjects, Path = Devart.SytaTor.StudioSR.RecentFilesControl_NoRecentProjectsDescription, TitleEnabled = false });
			}
			// The placeholder above guarantees at least one item, so the last index is valid. With
			// three files, the border at index 2 is collapsed.
			FilesItems[FilesItems.Count - 1].BorderVisible = Visibility.Collapsed;
		}

		void ServiceManager_ServiceCreated(Guid serviceGuid, object serviceObject)
		{
			if (serviceGuid == typeof(IRecentFilesService).GUID)
			{
				Start();
				// The handler unhooks itself after the recent-files service appears, so this retry
				// happens once.
				ServiceManager.ServiceCreated -= ServiceManager_ServiceCreated;
			}
		}

		CategoryInfo GetCategoryData(Guid categoryId)
		{
			// Only found categories are cached, so an unknown id goes back to the category service
			// on every call.
			if (categories.ContainsKey(categoryId))
			{
				return categories[categoryId];
			}

			// The category service is fetched once and kept. If it is unavailable, null is
			// returned and the fetch is tried again on the next call.
			if (categoryService == null)
			{
				categoryService = ServiceManager.GetService<ICategoryService>();
				if (categoryService == null)
				{
					return null;
				}
			}

			ICategory category = null;
			try
			{
				// An empty id is never looked up. An ArgumentException from the service is
				// swallowed, so an unknown id yields null instead of aborting the refresh.
				category = categoryId == Guid.Empty ? null : categoryService.GetCategory(categoryId);
			}
			catch (ArgumentException)
			{
			}

			CategoryInfo cashedData = null;
			if(category != null)
			{
				ICategoryImageProvider imageProvider = categoryService.GetCategoryImageProviderByCategory(categoryId);
				// The provider's image is cast to a GDI bitmap and converted for WPF, and the name
				// is wrapped in parentheses, so a category named Sales is stored as "(Sales)".
				cashedData = new CategoryInfo(categoryId, BitmapExtensions.ToWpfBitmapSource((System.Drawing.Bitmap)imageProvider.GetImage(categoryId)), "(" + category.Name + ")");
				categories.Add(categoryId, cashedData);
			}
			return cashedData;
		}

		bool HasSupportedFileExtension(string filePath)
		{
			return GetSupportedExtensions().Contains(Path.GetExtension(filePath).ToLower());
		}

		class CategoryInfo
		{
			Guid categoryId;
			ImageSource categoryImage;
			string categoryName;

			public CategoryInfo(Guid categoyId, ImageSource categoryImage, string categoryName)
			{
				CategoryId = categoyId;
				SetCategoryImage(categoryImage);
				SetCategoryName(categoryName);
			}

			public Guid CategoryId { get => categoryId; private set => categoryId = value; }

			public ImageSource GetCategoryImage()
			{
				return categoryImage;
			}

			void SetCategoryImage(ImageSource value)
			{
				categoryImage = value;
			}

			public string GetCategoryName()
			{
				return categoryName;
			}

			void SetCategoryName(string value)
			{
				categoryName = value;
			}
		}
	}
}
