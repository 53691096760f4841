using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

using Devart.Shell.Drawing;
using Devart.Shell.UI.Forms;
using Devart.Shell.UI.XtraEditors.Accessible;
using Devart.Shell.UI.XtraEditors.ViewInfo;

namespace Devart.Shell.UI.XtraEditors
{
  /// <summary>
  ///   Displays text and/or images.
  /// </summary>
  /// <seealso cref="DevExpress.XtraEditors.LabelControl" />
  public class DLabelControl
    : LabelControl
  {
    public DLabelControl()
      : this(false)
    {
    }

    public DLabelControl(bool isMultiline)
    {
      this.Margin = Paddings.DefaultMargin;
      this.Anchor = AnchorStyles.Left;
      this.ImageAlignToText = isMultiline ? ImageAlignToText.LeftTop : ImageAlignToText.LeftCenter;
      this.IndentBetweenImageAndText = this.ScaleInteger(8);

      if (isMultiline)
      {
        this.Appearance.TextOptions.HAlignment = HorzAlignment.Default;
        this.Appearance.TextOptions.VAlignment = VertAlignment.Center;
        this.Dock = DockStyle.Fill;
        this.AutoSizeMode = LabelAutoSizeMode.Vertical;
        this.AutoSize = true;
      }
      else
      {
        this.AutoEllipsis = true;
        this.Appearance.TextOptions.Trimming = Trimming.EllipsisCharacter;
      }
    }

    /// <summary>
    ///   Gets or sets an image that is added to a label.
    /// </summary>
    /// <remarks>
    ///   <para><see cref="Image" /> property is used to override <see cref="DevExpress.XtraEditors.BaseStyleControl.Image">Image</see> property.</para>
    ///   <para><see cref="ImageDescriptor"></see> stored in IImageRepository should be used to assign image to <see cref="DLabelControl"></see> specifing all necessary logic depended on skin/skinPaletteName/standard mode.</para>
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
    /// Gets the view information for the label control.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected internal new DLabelControlViewInfo ViewInfo
    {
      get { return (DLabelControlViewInfo)base.ViewInfo; }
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

      this.IndentBetweenImageAndText = this.ScaleInteger(8);

      if (this.Image != null)
      {
        this.UpdateImage();
      }
    }

    /// <inheritdoc />
    protected override BaseAccessible CreateAccessibleInstance()
    {
      return new DLabelControlAccessibleObject(this);
    }

    /// <inheritdoc />
    protected override BaseStyleControlViewInfo CreateViewInfo()
    {
      return new DLabelControlViewInfo(this);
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
