using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

using Devart.Shell.Drawing;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.ViewInfo;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Represents the Standard Button control.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.SimpleButton" />
  public class DSimpleButton
    : SimpleButton
  {
    /// <summary>
    ///   Defines the size of the control that is displayed when its <see cref="Control.Size"></see> property is not set.
    /// </summary>
    public static readonly Size DefaultPreferredSize = new Size(76, 24);

    /// <summary>
    /// Initializes a new instance of the <see cref="DSimpleButton"/> class.
    /// </summary>
    public DSimpleButton()
    {
      this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
      this.Margin = Paddings.DefaultMargin;
      this.Width = DefaultPreferredSize.Width;
      this.Height = DefaultPreferredSize.Height;
      this.AutoSize = true;
    }

    /// <summary>
    /// Gets or sets an image that is added to a label.
    /// </summary>
    /// <remarks>
    ///   <para><see cref="Image" /> property is used to override <see cref="DevExpress.Utils.OptionsImage.Image"></see> property.</para>
    ///   <para><see cref="ImageDescriptor"></see> stored in IImageRepository should be used to assign image to <see cref="DSimpleButton"></see> specifing all necessary logic depended on skin/skinPaletteName/standard mode.</para>
    /// </remarks>
    public ImageDescriptor? Image
    {
      get
      {
        return this.image;
      }
      set
      {
        if (!Equals(this.image, value))
        {
          this.image = value;
          this.UpdateImage();
        }
      }
    }

    /// <summary>
    /// Gets the view information.
    /// </summary>
    protected internal new DSimpleButtonViewInfo ViewInfo
    {
      get { return base.ViewInfo as DSimpleButtonViewInfo; }
    }

    /// <summary>
    /// Calculates the optimal size of the control.
    /// </summary>
    /// <returns>The optimal control size.</returns>
    /// <remarks>
    ///   This member overrides <see cref="DevExpress.XtraEditors.BaseControl.CalcBestSize">BaseControl.CalcBestSize</see>.
    ///   Inherited classes should override this method to provide specific logic for the optimal size determination.
    /// </remarks>
    public override Size CalcBestSize()
    {
      var result = base.CalcBestSize();
      result = new Size(
        Math.Max(result.Width + this.ScaleInteger(string.IsNullOrEmpty(this.Text) ? 2 : 6), this.ScaleInteger(string.IsNullOrEmpty(this.Text) ? 24 : 76)),
        Math.Max(result.Height + this.ScaleInteger(2), this.ScaleInteger(24)));

      return result;
    }

    /// <inheritdoc />
    public override Size CalcBestSize(int maxWidth)
    {
      this.ViewInfo.SetMaxTextWidth(maxWidth);
      try
      {
        return CalcBestSize();
      }
      finally
      {
        this.ViewInfo.SetMaxTextWidth(0);
      }
    }

    /// <inheritdoc />
    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      return new DSimpleButtonViewInfo(this);
    }

    /// <inheritdoc />
    protected override void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      base.OnLookAndFeelChanged(sender, e);

      if (this.Image != null)
      {
        this.UpdateImage();
      }
    }

    /// <inheritdoc />
    protected override void DoDpiChange(int deviceDpiOld, int deviceDpiNew)
    {
      base.DoDpiChange(deviceDpiOld, deviceDpiNew);

      if (this.Image != null)
      {
        this.UpdateImage();
      }
    }

    private void UpdateImage()
    {
      this.ImageOptions.Image = this.image.HasValue
        ? ServiceManager.Images.GetImage(
          this.image.Value.ID,
          this.ScaleInteger(this.image.Value.Size.Width),
          this.ScaleInteger(this.image.Value.Size.Height),
          this.image.Value.BackColor,
          false)
        : null;
    }

    private ImageDescriptor? image;
  }
}
