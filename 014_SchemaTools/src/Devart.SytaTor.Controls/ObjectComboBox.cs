using System;
using System.Collections.Generic;
using Devart.Shell.UI.XtraEditors;

namespace Devart.SytaTor.Controls
{
  public class ObjectComboBox : DComboBoxEdit
  {
    public bool CanBeEmpty { get; set; }

    public bool ForceRefresh { get; set; }

    public bool Initialized { get; set; }

    public Func<IEnumerable<string>> ObjectsGetter { get; set; }

    protected void SetObjects(IEnumerable<string> objects)
    {
      string text = Text;
      base.Properties.Items.Clear();
      foreach (string item in objects)
        base.Properties.Items.Add(item);
      Text = text;
      Initialized = true;
    }
  }
}
