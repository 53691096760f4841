using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.Shell.UI.Forms.Options;

/// <summary>
/// Represents a specialized <see cref="Control"/> that is used as a page in OptionsDialog. 
/// </summary>
public class OptionPage : ScalableControl, IOptionPage
{
    public OptionPage()
    {
        Margin = Padding.Empty;
    }

    /// <summary>
    /// Gets the Help Keyword for the control.
    /// </summary>
    public virtual string HelpKeyword => string.Empty;

    /// <summary>
    /// Gets a value indicating whether this page should be selectable.
    /// </summary>
    public virtual bool IsPageAvailable
    {
        get { return true; }
    }

    /// <summary>
    /// Gets a value indicating whether this instance has restrictions.
    /// </summary>
    /// <value>
    /// <c>True</c> if this instance has restrictions; otherwise, <c>false</c>.
    /// </value>
    public virtual bool HasRestrictions
    {
        get { return false; }
    }

    /// <summary>
    /// Gets general notification text, for example where the options are saved
    /// </summary>
    public virtual string NotificationText
    {
        get { return ServiceManager.Shell.ProductInfo.GetString(ProductInfoString.ProductFullName); }
    }

    /// <summary>
    /// Gets a value indicating whether this instance can reset page defaults.
    /// </summary>
    public virtual bool CanResetPageDefaults
    {
        get { return false; }
    }

    /// <summary>
    /// Gets the option group id.
    /// The topmost Parent <see cref="OptionGroup"/> represents the current page as an item in side navigation.
    /// This id is used to navigate between pages.
    /// </summary>
    /// <value>
    /// The option group id.
    /// </value>
    public virtual string OptionGroupId
    {
        get { return null; }
    }

    /// <summary>
    /// Gets a value indicating whether a reset page default has custom implementation.
    /// </summary>
    /// <value>
    /// <c>true</c> if custom reset; otherwise, <c>false</c>.
    /// </value>
    public virtual bool CustomResetPageDefault => false;

    /// <summary>
    /// Gets the page options.
    /// </summary>
    /// <value>
    /// The page options.
    /// </value>
    public virtual IEnumerable<string> PageOptions => null;

    /// <summary>
    /// Updates the page from the <see cref="OptionGroup"/> instance.
    /// </summary>
    /// <param name="group"></param>
    public virtual void UpdateFromGroup(IOptionGroup group)
    {
    }

    /// <summary>
    /// Loads to controls.
    /// </summary>
    public virtual void LoadToControls()
    {
    }

    /// <summary>
    /// Loads to controls.
    /// </summary>
    public virtual void LoadToControls(IOptionGroup optionGroup)
    {
    }

    /// <summary>
    /// Navigates to item.
    /// </summary>
    /// <param name="itemPath">The item path.</param>
    public void NavigateToItem(string itemPath)
    {
        var parts = itemPath.Split('\\');
        Control parent = this;
        foreach (var part in parts)
        {
            bool exists = false;
            foreach (Control control in parent.Controls)
            {
                if (!string.IsNullOrEmpty(control.Name) && control.Name.Equals(part, StringComparison.CurrentCultureIgnoreCase))
                {
                    parent = control;
                    exists = true;
                    break;
                }
            }

            if (!exists)
            {
                parent = null;
                break;
            }
        }

        if (parent != null)
        {
            parent.Select();
            parent.Focus();
        }
    }

    /// <summary>
    /// Applies the changes. Called when the OK button is clicked.
    /// </summary>
    public virtual void ApplyChanges()
    {
    }

    /// <summary>
    /// Discards the changes. Called when the Cancel button is clicked.
    /// </summary>
    public virtual void DiscardChanges()
    {
    }

    /// <summary>
    /// Validates the page controls.
    /// </summary>
    /// <returns><c>true</c> if validation succeeds; otherwise, <c>false</c>.</returns>
    public virtual bool ValidateControls()
    {
        return true;
    }

    /// <summary>
    /// Called before changes are applied.
    /// </summary>
    public virtual bool BeforeApplyChanges(IWin32Window owner)
    {
        return true;
    }

    /// <summary>
    /// Called before changes are discarded.
    /// </summary>
    public virtual bool BeforeDiscardChanges(IWin32Window owner)
    {
        return true;
    }

    /// <summary>
    /// Resets the page to default to retrieve changes that should be applied.
    /// </summary>
    /// <param name="optionGroup"></param>
    /// <returns></returns>
    public virtual void ResetPageToDefault(IOptionGroup optionGroup)
    {
    }
}
