/*
 * Shows a status banner whose icon, text color and tinted background are chosen by a status kind.
 * The constructor, the Kind setter and each look-and-feel change all go through UpdateStyle. In
 * the designer it applies fixed colors only. At run time it takes an icon index and a skin color
 * from the shared services. The background is then derived from whichever text color ended up set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;

using Devart.Shell.UI.Utils.Drawing;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Represents a label control.
  /// </summary>
  public class DStatusLabelControl
    : LabelControl
  {
    public DStatusLabelControl()
    {
      this.Dock = DockStyle.Fill;
      this.AutoSizeMode = LabelAutoSizeMode.Vertical;
      this.ImageAlignToText = ImageAlignToText.LeftCenter;
      this.Padding = new Padding(12, 8, 8, 8);
      // The indent is scaled from 8 logical pixels for the control's DPI, while the padding above
      // is given in unscaled pixels.
      this.IndentBetweenImageAndText = this.ScaleInteger(8);

      // This applies the style for the field's default kind, because the Kind setter restyles only
      // on a change and would never run for that default.
      this.UpdateStyle(this.Kind);
    }

    /// <summary>
    ///   Gets or sets the status kind that defines the image and colors of the label.
    /// </summary>
    /// <remarks>
    ///   <para><see cref="Kind" /> property is used to override <see cref="DevExpress.XtraEditors.BaseStyleControl.Image">Image</see> property.</para>
    /// </remarks>
    public StatusKind Kind
    {
      get
      {
        return this.kind;
      }
      set
      {
        // Setting the same kind again is ignored, so images and colors are not reloaded.
        if (this.kind != value)
        {
          this.kind = value;
          this.UpdateStyle(this.kind);
        }
      }
    }

    /// <inheritdoc />
    protected override BaseControlPainter CreatePainter()
    {
      return new Internal.DLinkPainter();
    }

    /// <inheritdoc />
    protected override void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      // The style is rebuilt before the base handler runs, so the base already sees the colors for
      // the new skin.
      this.UpdateStyle(this.Kind);
      base.OnLookAndFeelChanged(sender, e);
    }

    private void UpdateStyle(StatusKind kind)
    {
      // DesignMode alone is not enough: it is still false while the constructor runs in the
      // designer, so the license manager's usage mode is also checked.
      if (this.DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
        this.UpdateDesignTimeStyle(kind);
      else
        this.UpdateRunTimeStyle(kind);

      // The background is the text color at alpha 15 of 255, about 6% opacity, which gives each
      // kind a faint tint of its own color. A kind that matches no case keeps the previous text
      // color and tint.
      this.Appearance.BackColor = Color.FromArgb(15, this.Appearance.ForeColor);
    }

    private void UpdateRunTimeStyle(StatusKind kind)
    {
      // The image indexes set below point into this shared list.
      this.Appearance.ImageList = ServiceManager.Images.ImageList;
      switch (kind)
      {
        case StatusKind.Error:
          // Each case takes an icon tinted by a skin color and the text color from the visual
          // style service; any kind not listed leaves both unchanged.
          this.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(20, SkinColors.ErrorText);
          this.Appearance.ForeColor = ServiceManager.GetService<IVisualStyleService>().GetColor(SkinColors.ErrorText);
          break;
        case StatusKind.Info:
          this.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(22, SkinColors.NotesImageIcons);
          this.Appearance.ForeColor = ServiceManager.GetService<IVisualStyleService>().GetColor(SkinColors.NotesText);
          break;
        case StatusKind.Success:
          this.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(70, SkinColors.SuccessText);
          this.Appearance.ForeColor = ServiceManager.GetService<IVisualStyleService>().GetColor(SkinColors.SuccessText);
          break;
        case StatusKind.Warning:
          this.Appearance.ImageIndex = ServiceManager.Images.GetImageIndex(21, SkinColors.WarningText);
          this.Appearance.ForeColor = ServiceManager.GetService<IVisualStyleService>().GetColor(SkinColors.WarningText);
          break;
      }
    }

    private void UpdateDesignTimeStyle(StatusKind kind)
    {
      switch (kind)
      {
        case StatusKind.Error:
          // The designer preview sets fixed colors and no image, since the image and style
          // services are used only at run time.
          this.Appearance.ForeColor = Color.FromArgb(161, 38, 13); // outlookerror #A1260D
          break;
        case StatusKind.Info:
          this.Appearance.ForeColor = Color.FromArgb(00, 83, 156); // outlookinfo #00539C
          break;
        case StatusKind.Success:
          this.Appearance.ForeColor = Color.FromArgb(56, 138, 52); // outlooksuccess #388A34
          break;
        case StatusKind.Warning:
          this.Appearance.ForeColor = Color.FromArgb(194, 125, 26); // outlookwarning #C27D1A
          break;
      }
    }

    private StatusKind kind;
  }
}
