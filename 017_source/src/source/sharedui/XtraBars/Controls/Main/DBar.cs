/*
 * Bar that can tell whether its links differ from a saved default layout, and that names its bar
 * control after BarName.
 */
using DevExpress.XtraBars;
using System;
using System.Windows.Forms;

namespace Devart.Shell.UI.XtraBars
{
  public class DBar : Bar
  {
    private LinksInfo fDefaultLinks;

    public DBar()
    {
    }

    public DBar(BarManager manager) : base(manager)
    {
    }

    public DBar(BarManager manager, string name) : base(manager, name)
    {
    }

    public bool IsCustomizedByUser
    {
      get
      {
        // Reports true until SetCurrentStateAsDefault has stored a baseline, because a null
        // baseline counts as changed.
        return ShouldSerializeLinks(fDefaultLinks, LinksPersistInfo);
      }
    }

    public override void SetCurrentStateAsDefault()
    {
      base.SetCurrentStateAsDefault();
      // Stores a cloned copy as the baseline that IsCustomizedByUser compares against.
      fDefaultLinks = (LinksInfo)((ICloneable)this.LinksPersistInfo).Clone();
    }

    protected override void OnBarControlChanged()
    {
      base.OnBarControlChanged();
      if (BarControl != null)
        ((Control)BarControl).Name = BarName;
    }

    private static bool ShouldSerializeLinks(LinksInfo defaultLinks, LinksInfo currentInfo)
    {
      if (defaultLinks == null || currentInfo == null)
        return true;
      if (defaultLinks.Count != currentInfo.Count)
        return true;

      // Links are compared in order, so the same links in a different order count as customized.
      for (int i = 0; i < defaultLinks.Count; i++)
        if (!defaultLinks[i].IsEquals(currentInfo[i]))
          return true;

      return false;
    }
  }
}
