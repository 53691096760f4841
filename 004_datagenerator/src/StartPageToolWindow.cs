/*
 * Hosts the start page as a shell tool window: a WPF StartPageControl placed inside a Windows
 * Forms ElementHost. The constructor builds the page view model and plugs in a recent-files view
 * model whose image provider is a ProjectFileProvider. It binds commands that open URLs taken
 * mostly from the shell's product information, then adds two fixed command entries. Dispose
 * releases the page view model, and the remaining tool-window members return fixed values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
//imports
using System.Runtime.CompilerServices;
using System.Windows.Forms;



using System.Windows.Forms.Integration;
using Devart.SytaTor.StartPage;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using System.Collections.ObjectModel;
using System.Windows;

//end imports
namespace StartPageTools
{
    [global::Devart.Shell.ToolWindowAttribute(Id = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93", ImageId = 23, Name = "StartPageCaption", Resource = typeof(global::Devart.SytaTor.StudioSR))]
    internal class StartPageToolWindow
        : ScalableControl, IToolWindowControl
    {
        /// <summary>
        /// Bound to startPageControl in the constructor; Dispose releases it and clears the field.
        /// </summary>
        private global::Start.StartPageViewModel viewModel;
        private global::StartPage.RecentFiles.StartPageViewModel recentFilesViewModel;
        private global::Devart.SytaTor.StartPage.StartPageControl startPageControl;
        private global::System.Windows.Forms.Integration.ElementHost elementHost;
        private global::System.ComponentModel.IContainer components;
        /// <summary>
        /// Raised only by OnToolWindowActivated.
        /// </summary>
        public event EventHandler Activated;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StartPageToolWindow()
        {
            // Must run first: it creates elementHost and startPageControl, which the following
            // lines use.
            InitializeComponent();
            elementHost.Font = new global::System.Drawing.Font(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12682), 8.8f, global::System.Drawing.FontStyle.Regular);
            viewModel = new global::Start.StartPageViewModel();
            recentFilesViewModel = new global::StartPage.RecentFiles.StartPageViewModel();
            // Supplies recent-file images, tooltips and labels, and builds a comparison view model
            // per file.
            global::ProjectFiles.ProjectFileProvider projectFileProvider = new global::ProjectFiles.ProjectFileProvider();
            recentFilesViewModel.SetImageProvider(projectFileProvider);
            viewModel.SetContentModel(recentFilesViewModel);
            recentFilesViewModel.SetFileExtension(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12702));
            global::Devart.Shell.IProductInfo productInfo = ServiceManager.Shell.ProductInfo;
            viewModel.ProductNameLine1 = global::Devart.Shell.ServiceManager.Shell.ProductInfo.GetString(global::Devart.Shell.ProductInfoString.ProductName);
            viewModel.ProductNameLine2 = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12716);
            // Each of these link commands opens a URL read from product info, and they share the
            // same second argument with the upgrade command.
            viewModel.BlogCommand = new global::Devart.Shell.Common.OpenUrlCommand(productInfo.GetString(global::Devart.Shell.ProductInfoString.TechBlog), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738));
            viewModel.BuyCommand = new global::Devart.Shell.Common.OpenUrlCommand(productInfo.GetString(global::Devart.Shell.ProductInfoString.OrderNowUrl), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738));
            viewModel.SupportCommand = new global::Devart.Shell.Common.OpenUrlCommand(productInfo.GetString(global::Devart.Shell.ProductInfoString.SupportUrl), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738));
            viewModel.ForumCommand = new global::Devart.Shell.Common.OpenUrlCommand(productInfo.GetString(global::Devart.Shell.ProductInfoString.ForumUrl), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738));
            // Help uses a separate command type built from two resource strings instead of a
            // product-info URL.
            viewModel.HelpCommand = new global::e2CSFfMu7R02eIa5jH.HelpUrlCommand(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12760), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(588));
            // Upgrade is the only URL here that comes from a resource string rather than product
            // info, and it is set through a method rather than a property.
            viewModel.SetUpgradeCommand(new global::Devart.Shell.Common.OpenUrlCommand(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(2016), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738)));
            viewModel.FeedbackCommand = new global::Devart.Shell.Common.OpenUrlCommand(productInfo.GetString(global::Devart.Shell.ProductInfoString.FeedbackUrl), global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12738));
            // Bound after every command is assigned, so the control receives a fully populated
            // view model.
            startPageControl.SetViewModel(viewModel);
            // Image 2600 is the same image ProjectFileProvider gives non-connection kinds, drawn
            // here at 24 by 24 instead of 32.
            System.Windows.FrameworkElement image = global::Devart.Shell.Common.XamlImage.LoadFrameworkElement(global::Devart.Shell.ServiceManager.Images.GetXaml(2600, global::Devart.Shell.SkinColors.TabText), 24, 24);
            global::System.Collections.ObjectModel.ObservableCollection<global::RecentFiles2.RecentFileViewModel> commandItems = recentFilesViewModel.CommandItems;
            global::RecentFiles2.RecentFileViewModel firstItem = new global::RecentFiles2.RecentFileViewModel() { Image = image };
            // Sort order matches the image id: 2600 here and 32 for the second entry.
            firstItem.SetSortOrder(2600);
            firstItem.Name = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12772);
            firstItem.FilePath = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12788);
            firstItem.SetSubtitle(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(8308));
            firstItem.SetDescription(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(8308));
            commandItems.Add(firstItem);
            image = global::Devart.Shell.Common.XamlImage.LoadFrameworkElement(global::Devart.Shell.ServiceManager.Images.GetXaml(32, global::Devart.Shell.SkinColors.TabText), 24, 24);
            // Reads the same CommandItems property again; the two entries are added in order,
            // first then second.
            global::System.Collections.ObjectModel.ObservableCollection<global::RecentFiles2.RecentFileViewModel> otherCommandItems = recentFilesViewModel.CommandItems;
            global::RecentFiles2.RecentFileViewModel secondItem = new global::RecentFiles2.RecentFileViewModel() { Image = image };
            secondItem.SetSortOrder(32);
            secondItem.Name = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12836);
            secondItem.FilePath = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12854);
            secondItem.SetSubtitle(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(8308));
            // Unlike the first entry, this one has a description different from its subtitle.
            secondItem.SetDescription(global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12920));
            otherCommandItems.Add(secondItem);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed cleanup runs only when disposing is true; base.Dispose is called in both
            // cases.
            if (disposing)
            {
                if (viewModel != null)
                {
                    viewModel.ReleaseResources();
                    // Clearing the field makes a repeated Dispose skip ReleaseResources.
                    viewModel = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            elementHost = new global::System.Windows.Forms.Integration.ElementHost();
            startPageControl = new global::Devart.SytaTor.StartPage.StartPageControl();
            SuspendLayout();
            elementHost.Dock = global::System.Windows.Forms.DockStyle.Fill;
            elementHost.Location = new global::System.Drawing.Point(0, 0);
            elementHost.Name = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12940);
            elementHost.Size = new global::System.Drawing.Size(796, 530);
            elementHost.TabIndex = 0;
            elementHost.Child = startPageControl;
            AutoScroll = false;
            AutoScrollMinSize = new global::System.Drawing.Size(800, 600);
            Controls.Add(elementHost);
            Name = global::ogPAksep82HK5YnJOju.ResourceStringLookup.Dn2jV6t8SZ(12966);
            Size = new global::System.Drawing.Size(796, 530);
            ResumeLayout(false);
        }
        public global::System.Drawing.Size FloatingSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Returns Size.Empty on every call.
                return global::System.Drawing.Size.Empty;
            }
        }
        public event EventHandler FloatingSizeChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowActivated()
        {
            // Copying to a local means a handler removed on another thread between the check and
            // the call cannot cause a null invocation.
            EventHandler handler = Activated;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void OnToolWindowClosed()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool OnToolWindowClosing()
        {
            // Returns true unconditionally, so this control never refuses to close.
            return true;
        }
        public string UIContext
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return string.Empty;
            }
        }
        public IToolWindow Window
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The getter always returns null and the setter discards its value, so the control
                // keeps no reference to its window.
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }
    }
}
