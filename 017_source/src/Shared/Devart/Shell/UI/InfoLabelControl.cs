/*
 * Label that shows an information icon to the right of its text and reloads the normal and hover
 * icons whenever the look and feel changes.
 */
using System;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using Devart.Shell.Common;
using Devart.Shell.Images;
using DevExpress.Utils.Svg;

namespace Devart.Shell.UI
{
  public class InfoLabelControl : LabelControl
  {
    public InfoLabelControl()
    {
      ImageAlignToText = ImageAlignToText.RightCenter;

      UpdateStyle();
    }
    
    protected override void OnLookAndFeelChanged(object sender, EventArgs e)
    {
      UpdateStyle();

      base.OnLookAndFeelChanged(sender, e);
    }

    protected override ToolTipControlInfo GetToolTipInfo(Point point)
    {
      // A tooltip appears only while the pointer is over the icon, not over the text.
      if (!ViewInfo.ImageBounds.Contains(point))
        return null;

      return base.GetToolTipInfo(point);
    }


    private void UpdateStyle()
    {
      // The normal icon goes on the base Appearance and the hover icon on AppearanceHovered, both
      // loaded at 12-pixel size.
      base.Appearance.Image = XamlImage.Load(ShellImages.Information_12);
      AppearanceHovered.Image = XamlImage.Load(ShellImages.InformationHover_12);
    }
  }
}
