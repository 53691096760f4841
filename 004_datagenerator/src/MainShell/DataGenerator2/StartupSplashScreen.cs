using System;

using System.Drawing;

using System.Windows.Forms.Integration;
using System.Windows.Threading;

using DevExpress.XtraSplashScreen;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using PsX2sXiV6EJBQEL1GN;
using ogPAksep82HK5YnJOju;

namespace SplashScreens
{
    /// <summary>
    /// The startup splash screen of the application.
    /// </summary>
    internal class StartupSplashScreen : SplashScreen
    {
        /// <summary>
        /// Represents the <see cref="ElementHost" /> instance.
        /// </summary>
        private ElementHost elementHost;

        /// <summary>
        /// Initializes a new instance of <see cref="StartupSplashScreen" />.
        /// </summary>
        public StartupSplashScreen()
        {
            this.InitializeComponent();

            Devart.SytaTor.Splash.SplashScreen splashscreen = new Devart.SytaTor.Splash.SplashScreen();
            ShellHost.fP7I7MwjDF().tnrIogXJqf(ServiceManager.Shell.ProductInfo);
            splashscreen.AWxIW2Hh0Q(ShellHost.fP7I7MwjDF());
            elementHost.Child = splashscreen;

            int width = (int)(this.Width * WinUtils.ScaleFactor);
            int height = (int)(this.Height * WinUtils.ScaleFactor);
            elementHost.Size = new Size(width, height);
            base.ClientSize = new Size(width, height);
        }

        /// <summary>
        /// Raises the <see cref="System.Windows.Forms.Control.HandleCreated" /> event.
        /// </summary>
        /// <param name="e">A(n) <see cref="EventArgs" /> instance containing the event data.</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost = new ElementHost();
            this.SuspendLayout();
            // 
            // elementHost
            // 
            this.elementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost.Location = new System.Drawing.Point(0, 0);
            this.elementHost.Name = ResourceStringLookup.Dn2jV6t8SZ(12940);
            this.elementHost.Size = new System.Drawing.Size(540, 360);
            this.elementHost.TabIndex = 0;
            // 
            // StartupSplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(540, 360);
            this.Controls.Add(this.elementHost);
            this.Name = ResourceStringLookup.Dn2jV6t8SZ(14502);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Processes the specified command.
        /// </summary>
        /// <param name="cmd">The specified command.</param>
        /// <param name="arg">The specified argument.</param>
        public override void ProcessCommand(Enum cmd, object arg)
        {
            ShellHost.fP7I7MwjDF().C30I9u70cL(cmd, arg);
            base.ProcessCommand(cmd, arg);
        }
    }
}
