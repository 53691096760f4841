/*
 * Hosts a tiny proxy form for the module's lifetime. Attach creates it at the screen origin, shows
 * it and sends it behind other windows, but only when accessibility customization is allowed.
 * Detach closes and disposes it, then clears the field.
 */
using Devart.Shell.Common.Utils;
using Devart.Shell.Integration.Interfaces;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Devart.Shell.UI.Accessibility;

/// <summary>
/// Implements interface <see cref="IModule"/> that provides main entry point for module.
/// </summary>
[ComVisible(true)]
[Module("E2BD9DC0-DCAE-4B7C-BEA2-0E29797D2D55", true)]
[Guid("E2BD9DC0-DCAE-4B7C-BEA2-0E29797D2D55")]
[ModuleDependency("011FC400-086D-48E2-A9C1-C015EA7FD660")]
internal class AccessibilityModule : IModuleBase
{
    /// <summary>
    /// Stays null whenever Attach returned early, so the null-conditional calls in Detach turn into
    /// no-ops.
    /// </summary>
    private MainAccessibilityForm accessibilityProxyForm;

    public void Attach(IShellIntegration shellIntegration)
    {
        if (!MiscUtils.AccessibilityCustomizationAllowed)
        {
            return;
        }

        // A size of 1×1 at the origin, together with the caps set in InitializeComponent, keeps
        // the form nearly invisible while it still exists as a window.
        accessibilityProxyForm = new MainAccessibilityForm
        {
            Location = new Point(0, 0),
            DesktopLocation = new Point(0, 0),
            Width = 1,
            Height = 1
        };

        accessibilityProxyForm.Show();
        accessibilityProxyForm.SendToBack();
    }

    public void Detach()
    {
        accessibilityProxyForm?.Close();
        accessibilityProxyForm?.Dispose();
        accessibilityProxyForm = null;
    }
}
