/*
 * Hosts a WPF start page inside a Windows Forms tool window. The constructor first builds the
 * controls in InitializeComponent. It then creates a StartPageModel tied to a BackstageView and
 * fills it with product name lines and link, help and feedback commands. It hands the model to the
 * StartPageControl and adds two backstage command items. The window owns the model and cleans it
 * up on Dispose, while the shell hooks mostly return fixed answers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

using Devart.SytaTor.StartPage;
using Devart.Shell.Common;
using Devart.Shell;
using Devart.Shell.Controls;

namespace StartPage
{
    [Devart.Shell.ToolWindow(Id = "22FAD0BA-CC6D-49EE-9C0C-0A12BA977E93", ImageId = 23, Name = "StartPageCaption", Resource = typeof(Devart.SytaTor.StudioSR))]
    internal class StartPageToolWindow : ScalableControl, Devart.Shell.IToolWindowControl
	{
		private StartPageModel model;
        private BackstageView backstageView;
        private System.ComponentModel.IContainer components;
        private ElementHost elementHost1;
        private StartPageControl startPageView;

		public StartPageToolWindow()
		{
			// This must run first, because elementHost1 and startPageView are created here and the
			// lines below use both.
			InitializeComponent();
            
            elementHost1.Font = new Font(Resources.ResourceStrings.GetString2(13422), 8.8f);

            model = new StartPageModel();
            backstageView = new BackstageView();
            var handler = new BackstageHandler();
            backstageView.SetHandler(handler);

			model.SetStartPage(backstageView);
            backstageView.SetName(Resources.ResourceStrings.GetString2(13442));

			// info is the same ProductInfo object the next line reads. The link commands take
			// their addresses from it, and each command pairs its address with the same second
			// resource string.
			IProductInfo info = ServiceManager.Shell.ProductInfo;
			model.ProductNameLine1 = ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.ProductReleaseNameUI);
			model.ProductNameLine2 = Resources.ResourceStrings.GetString2(13456);

			model.BlogCommand = new OpenUrlCommand(info.GetString(ProductInfoString.BlogURL), Resources.ResourceStrings.GetString2(13480));
            model.BuyCommand = new OpenUrlCommand(info.GetString(ProductInfoString.PurchaseURL), Resources.ResourceStrings.GetString2(13480));
            model.SupportCommand = new OpenUrlCommand(info.GetString(ProductInfoString.SupportURL), Resources.ResourceStrings.GetString2(13480));
            model.ForumCommand = new OpenUrlCommand(info.GetString(ProductInfoString.ForumURL), Resources.ResourceStrings.GetString2(13480));
            model.HelpCommand = new HelpLinkCommand(Resources.ResourceStrings.GetString2(13502), Resources.ResourceStrings.GetString2(588));
            // Unlike the other links, the online training address comes from a resource string,
            // not from product info.
            var olItem = new OpenUrlCommand(Resources.ResourceStrings.GetString2(2098), Resources.ResourceStrings.GetString2(13480));
            model.SetOnlineTrainingCommand(olItem);
            model.FeedbackCommand = new OpenUrlCommand(info.GetString(ProductInfoString.FeedbackURL), Resources.ResourceStrings.GetString2(13480));

            // The model is loaded only after every command above has been assigned.
            startPageView.LoadModel(model);

			// Each backstage item gets a 24x24 image built from the same image id that SetImageId
			// records.
			var img = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(2600, (Devart.Shell.SkinColors)15), 24, 24);
            var item = new BackstageItem() { Image = img };
            item.SetImageId(2600);
            item.Name = Resources.ResourceStrings.GetString2(13514);
            item.FilePath = Resources.ResourceStrings.GetString2(13530);
            item.SetHelpDefinitionCommand(Resources.ResourceStrings.GetString2(8846));
            item.SetPanelId(Resources.ResourceStrings.GetString2(8846));
            backstageView.CommandItems.Add(item);
            // img and item are reused, but a new BackstageItem is created, so the first entry
            // already in CommandItems is left unchanged.
            img = XamlImage.LoadFrameworkElement(ServiceManager.Images.GetXaml(32, (Devart.Shell.SkinColors)15), 24, 24);
            item = new BackstageItem() { Image = img };
            item.SetImageId(32);
            item.Name = Resources.ResourceStrings.GetString2(13578);
            item.FilePath = Resources.ResourceStrings.GetString2(13596);
            item.SetHelpDefinitionCommand(Resources.ResourceStrings.GetString2(8846));
            item.SetPanelId(Resources.ResourceStrings.GetString2(13662));
            backstageView.CommandItems.Add(item);
        }

        /// <summary>
        /// The model is set to null after Cleanup, so a second Dispose call skips it. The base
        /// class is disposed whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (model != null)
                {
                    model.Cleanup();
                    model = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region ITabControl Members
        #region IToolWindowControl Members       

        
        public event EventHandler Activated;

        /// <summary>
        /// Returns an empty size regardless of the control's actual size.
        /// </summary>
        public Size FloatingSize
        {
            get { return Size.Empty; }
        }

        public event EventHandler FloatingSizeChanged;
        #endregion        
        
        /// <summary>
        /// Raises Activated with this window as sender, and only when at least one handler is
        /// attached.
        /// </summary>
        public void OnToolWindowActivated()
        {
            if (Activated != null)
            {
                Activated(this, EventArgs.Empty);
            }
        }

        public void OnToolWindowClosed()
        {
        }

        /// <summary>
        /// Always lets the window close.
        /// </summary>
        public bool OnToolWindowClosing()
        {
            return true;
        }

		public string UIContext
		{
			get { return string.Empty; }
		}
        public Devart.Shell.IToolWindow Window
        {
            get { return null; }
            set { }
        }

        #endregion
        private void OnFloatingSizeChanged()
        {
            if (FloatingSizeChanged != null)
            {
                FloatingSizeChanged(this, EventArgs.Empty);
            }
        }

        #region Initialize component
        /// <summary>
        /// Builds an ElementHost that fills the window and hosts startPageView as its WPF child.
        /// Layout is suspended while the controls are configured, and ResumeLayout(false) does not
        /// force an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            // Begin of initialization
            this.elementHost1 = new ElementHost();
            this.startPageView = new StartPageControl();

            this.SuspendLayout();
            //
            // elementHost1
            //
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Location = new Point(0, 0);
            this.elementHost1.Name = Resources.ResourceStrings.GetString2(13682);
            this.elementHost1.Size = new Size(796, 530);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Child = this.startPageView;
            //
            // StartPageToolWindow
            //
            this.AutoScroll = false;
            this.AutoScrollMinSize = new Size(800, 600);
            this.Controls.Add(this.elementHost1);
            this.Name = Resources.ResourceStrings.GetString2(13708);
            this.Size = new Size(796, 530);
            this.ResumeLayout(false);

            // End of initialization
        }
        #endregion
    }
}
