/*
 * A borderless 1-pixel form that is neither activated when shown nor listed in the taskbar. Its
 * custom accessible object acts as a root. Once loaded, it subscribes to events announcing forms
 * shown and closed, and adds or removes their accessibility objects as its children. It
 * unsubscribes when disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Devart.Shell.Core.Events;

namespace Devart.Shell.UI.Accessibility;

/// <summary>
/// Provides the main interface for working with the accessibility interface.
/// </summary>
public class MainAccessibilityForm : Form
{
    private System.ComponentModel.IContainer components;

    public MainAccessibilityForm()
    {
        InitializeComponent();
        
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        SetStyle(ControlStyles.Opaque, true);
        ShowInTaskbar = false;
    }

    protected override bool ShowWithoutActivation => true;

    /// <summary>
    /// The cast holds because CreateAccessibilityInstance always returns
    /// FMainAccessibilityFormAccessible.
    /// </summary>
    private FMainAccessibilityFormAccessible AccessibleForm => (FMainAccessibilityFormAccessible)AccessibilityObject;

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        
        // Subscribing here rather than in the constructor means shown/closed events raised before
        // the form first loads are not recorded.
        UpdateSubscriptions(true);
    }

    protected override AccessibleObject CreateAccessibilityInstance()
    {
        return new FMainAccessibilityFormAccessible(this);
    }

    private void UpdateSubscriptions(bool subscribe)
    {
        var eventsService = ServiceManager.Events;

        if (subscribe)
        {
            eventsService.GetEvent<NonAccessibleFormShown>()
                .Subscribe(OnNonAccessibleFormShown);
            eventsService.GetEvent<NonAccessibleFormClosed>()
                .Subscribe(OnNonAccessibleFormClosed);
        }
        else
        {
            // Only the unsubscribe path tolerates a null events service. The subscribe path
            // dereferences it directly.
            eventsService?.GetEvent<NonAccessibleFormShown>()
                .Unsubscribe(OnNonAccessibleFormShown);
            eventsService?.GetEvent<NonAccessibleFormClosed>()
                .Unsubscribe(OnNonAccessibleFormClosed);
        }
    }

    private void OnNonAccessibleFormShown(NonAccessibleFormVisibilityChangedEventArgs payload)
    {
        AccessibleForm.AddChild(payload.AccessibilityObject);
    }

    private void OnNonAccessibleFormClosed(NonAccessibleFormVisibilityChangedEventArgs payload)
    {
        AccessibleForm.RemoveChild(payload.AccessibilityObject);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            components?.Dispose();
            // Removes the handlers so the events service no longer holds delegates pointing at
            // this disposed form.
            UpdateSubscriptions(false);
        }
        
        base.Dispose(disposing);
    }
    
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // MainAccessibilityForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(1, 0);
        this.ForeColor = System.Drawing.SystemColors.Control;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.MaximumSize = new System.Drawing.Size(1, 1);
        this.MinimumSize = new System.Drawing.Size(1, 0);
        this.Name = "AccessibilityProxyForm";
        this.Text = "SytaTorProxyAccessibility";
        this.ResumeLayout(false);
    }
}
