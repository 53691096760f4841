using cn;
using Devart.SytaTor;
using Devart.SytaTor.StartPage;
using Devart.Shell;
using Devart.Shell.Common;
using Imaging;
using Imaging2;
using ItemCommands;
using ogPAksep82HK5YnJOju;
using RecentFiles2;
using Snapshots;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Theming;
using ICommand = System.Windows.Input.ICommand;
using Visibility = System.Windows.Visibility;

namespace StartPage.RecentFiles
{
    /// <summary>
    /// Represents the view model of the start page.
    /// </summary>
    internal class StartPageViewModel : ViewModelBase, IThemeView
    {
        /// <summary>
        /// Represents the view associated with this view model.
        /// </summary>
        private CompareStartPageContent view;

        /// <summary>
        /// Represents the commands associated with this view model.
        /// </summary>
        private ObservableCollection<RecentFileViewModel> commandItems;

        /// <summary>
        /// Represents the recent files associated with this view model.
        /// </summary>
        private ObservableCollection<CompareItemViewModel> filesItems;

        /// <summary>
        /// Represents the recent files update timer.
        /// </summary>
        private System.Windows.Forms.Timer recentFilesUpdateTimer;

        /// <summary>
        /// Represents the category service.
        /// </summary>
        private ICategoryService categoryService;

        /// <summary>
        /// Represents the category cache.
        /// </summary>
        private Dictionary<Guid, CategoryInfo> categoryCache;

        /// <summary>
        /// Represents the image provider.
        /// </summary>
        private IImageProvider imageListProvider;

        /// <summary>
        /// Represents the open command.
        /// </summary>
        private readonly ICommand openCommand;

        /// <summary>
        /// Represents the item command.
        /// </summary>
        private readonly ICommand itemCommand;

        /// <summary>
        /// Represents the file extension.
        /// </summary>
        private string fileExtension;

        /// <summary>
        /// Initializes a new instance of <see cref="StartPageViewModel" />.
        /// </summary>
        internal StartPageViewModel()
        {
            categoryCache = new Dictionary<Guid, CategoryInfo>();

            openCommand = new RunItemCommand();
            itemCommand = new ViewModelCommand(this);

            InitServices();
        }

        /// <summary>
        /// Gets the image provider.
        /// </summary>
        /// <returns>The image provider.</returns>
        public IImageProvider GetImageProvider()
        {
            return imageListProvider;
        }

        /// <summary>
        /// Sets the image provider.
        /// </summary>
        /// <param name="value">The image provider.</param>
        public void SetImageProvider(IImageProvider value)
        {
            imageListProvider = value;
        }

        /// <summary>
        /// Gets the view associated with this view model.
        /// </summary>
        public IStartPageContent View
        {
            get
            {
                if (view == null)
                {
                    view = new CompareStartPageContent();
                    view.DataContext = this;
                }
                return view;
            }
        }

        /// <summary>
        /// Gets the open command associated with this view model.
        /// </summary>
        /// <returns>The open command.</returns>
        public ICommand GetOpenCommand()
        {
            return this.openCommand;
        }

        /// <summary>
        /// Gets the item command associated with this view model.
        /// </summary>
        /// <returns>The item command.</returns>
        public ICommand GetItemCommand()
        {
            return this.itemCommand;
        }


        /// <summary>
        /// Gets a collection of command items.
        /// </summary>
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

        /// <summary>
        /// Gets a collection of files items.
        /// </summary>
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
        /// Gets the file extension.
        /// </summary>
        /// <returns>The file extension.</returns>
        public string GetFileExtension()
        {
            return fileExtension;
        }

        /// <summary>
        /// Sets the file extension.
        /// </summary>
        /// <param name="value">The file extension.</param>
        public void SetFileExtension(string value)
        {
            fileExtension = value;
        }

        /// <summary>
        /// Called when the skin has changed.
        /// </summary>
        public void SkinChanged()
        {
            categoryCache.Clear();
            UpdateCommands();
            UpdateRecentFiles();
        }

        /// <summary>
        /// Updates the commands.
        /// </summary>
        private void UpdateCommands()
        {
            foreach (RecentFileViewModel command in CommandItems)
            {
                string xaml = ServiceManager.Images.GetXaml(command.GetSortOrder(), SkinColors.Auto);
                command.Image = XamlImage.LoadFrameworkElement(xaml, 24, 24);
            }
        }

        /// <summary>
        /// Updates the recent files.
        /// </summary>
        private void UpdateRecentFiles()
        {
            foreach (CompareItemViewModel file in FilesItems)
            {
                if (file.GetSourceType() != 0)
                {
                    CategoryInfo sourceCategory = GetCategory(file.GetSourceCategoryId());
                    file.ArrowImage = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(837, SkinColors.Auto), 32, 32);
                    file.SourceImage = GetImageProvider().GetImage(file.GetSourceType(), true);
                    file.SourceCategoryImage = sourceCategory == null ? null : sourceCategory.GetImage2();
                }
                if (file.TargetType != 0)
                {
                    CategoryInfo targetCategory = GetCategory(file.GetTargetCategoryId());
                    file.TargetCategoryImage = targetCategory == null ? null : targetCategory.GetImage2();
                    file.TargetImage = GetImageProvider().GetImage(file.TargetType, false);
                }
            }
        }

        /// <summary>
        /// Inits the services.
        /// </summary>
        private void InitServices()
        {
            if (ServiceManager.IsServiceLoaded<IRecentFilesService>())
            {
                ServiceManager.GetService<IRecentFilesService>().Changed += RecentFilesChanged;
                recentFilesUpdateTimer = new System.Windows.Forms.Timer();
                recentFilesUpdateTimer.Interval = 1000;
                recentFilesUpdateTimer.Tick += RecentFilesUpdateTimerTick;
                recentFilesUpdateTimer.Start();
            }
            else
            {
                ServiceManager.ServiceCreated += ServiceCreated;
            }
        }

        /// <summary>
        /// Recents the files changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RecentFilesChanged(object sender, EventArgs e)
        {
            ReloadFiles();
        }

        /// <summary>
        /// Recent files update timer ticks.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void RecentFilesUpdateTimerTick(object sender, EventArgs e)
        {
            recentFilesUpdateTimer.Stop();
            ReloadFiles();
        }

        /// <summary>
        /// Updates the recent files list.
        /// </summary>
        public void ReloadFiles()
        {
            FilesItems.Clear();
            FillRecentFilesList();
        }

        /// <summary>
        /// Fills in the recent files list.
        /// </summary>
        private void FillRecentFilesList()
        {
            foreach (string fileName in ServiceManager.GetService<IRecentFilesService>().RecentFiles)
            {
                if (File.Exists(fileName) && HasSettingsExtension(fileName))
                {
                    CompareItemViewModel item = (CompareItemViewModel)GetImageProvider().CreateViewModel(fileName);
                    if (item != null)
                    {
                        CategoryInfo sourceCategory = GetCategory(item.GetSourceCategoryId());
                        CategoryInfo targetCategory = GetCategory(item.GetTargetCategoryId());
                        item.SourceCategory = sourceCategory == null ? null : sourceCategory.GetName();
                        item.TargetCategory = targetCategory == null ? null : targetCategory.GetName();
                        item.SourceCategoryImage = sourceCategory == null ? null : sourceCategory.GetImage2();
                        item.TargetCategoryImage = targetCategory == null ? null : targetCategory.GetImage2();
                        FilesItems.Add(item);
                    }
                }
            }
            if (FilesItems.Count == 0)
            {
                FilesItems.Add(new CompareItemViewModel() { Title = StudioSR.RecentFilesControl_NoRecentProjects, Path = StudioSR.RecentFilesControl_NoRecentProjectsDescription, TitleEnabled = false });
            }
            FilesItems[FilesItems.Count - 1].BorderVisible = Visibility.Collapsed;
        }

        /// <summary>
        /// Called when a service has created.
        /// </summary>
        /// <param name="serviceId">The service Id.</param>
        /// <param name="serviceInstance">The service instance.</param>
        private void ServiceCreated(Guid serviceId, object serviceInstance)
        {
            if (serviceId == typeof(IRecentFilesService).GUID)
            {
                InitServices();
                ServiceManager.ServiceCreated -= ServiceCreated;
            }
        }

        /// <summary>
        /// Gets value indicating if the specified path has settings extension.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>True or false.</returns>
        private bool HasSettingsExtension(string path)
        {
            return Path.GetExtension(path).Equals(GetFileExtension(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gets the category by category Id.
        /// </summary>
        /// <param name="categoryId">The category Id.</param>
        /// <returns>A <see cref="CategoryInfo" /> instance if found; otherwise null.</returns>
        private CategoryInfo GetCategory(Guid categoryId)
        {
            if (categoryCache.ContainsKey(categoryId))
            {
                return categoryCache[categoryId];
            }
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
                category = categoryId == Guid.Empty ? null : categoryService.GetCategory(categoryId);
            }
            catch (ArgumentException) { }
            CategoryInfo result = null;
            if (category != null)
            {
                ICategoryImageProvider categoryImageProvider = categoryService.GetCategoryImageProviderByCategory(categoryId);
                result = new CategoryInfo(categoryId, BitmapExtensions.ToWpfBitmapSource((System.Drawing.Bitmap)categoryImageProvider.GetImage(categoryId)), ResourceStringLookup.Dn2jV6t8SZ(14086) + category.Name + ResourceStringLookup.Dn2jV6t8SZ(14092));
                categoryCache.Add(categoryId, result);
            }
            return result;
        }

        /// <summary>
        /// Represents an category.
        /// </summary>
        private class CategoryInfo
        {
            /// <summary>
            /// Represents the category Id.
            /// </summary>
            private Guid categoryId;
            /// <summary>
            /// Represents the category image.
            /// </summary>
            private ImageSource image;
            /// <summary>
            /// Represents the category name.
            /// </summary>
            private string name;

            /// <summary>
            /// Initializes a new instance of <see cref="CategoryInfo" />.
            /// </summary>
            /// <param name="categoryId">The category Id.</param>
            /// <param name="image">The category image.</param>
            /// <param name="name">The category name.</param>
            public CategoryInfo(Guid categoryId, ImageSource image, string name)
            {
                CategoryId = categoryId;
                SetImage(image);
                SetName(name);
            }

            /// <summary>
            /// Gets the CategoryId.
            /// </summary>
            public Guid CategoryId
            {
                get
                {
                    return categoryId;
                }
                private set
                {
                    categoryId = value;
                }
            }

            /// <summary>
            /// Gets the Image.
            /// </summary>
            /// <returns>The category image.</returns>
            public ImageSource GetImage2()
            {
                return image;
            }

            /// <summary>
            /// Sets the Image.
            /// </summary>
            /// <param name="value">The category image.</param>
            private void SetImage(ImageSource value)
            {
                image = value;
            }

            /// <summary>
            /// Gets the Name.
            /// </summary>
            /// <returns>The category name.</returns>
            public string GetName()
            {
                return name;
            }

            /// <summary>
            /// Sets the Name.
            /// </summary>
            /// <param name="value">The category name.</param>
            private void SetName(string value)
            {
                name = value;
            }
        }
    }
}
