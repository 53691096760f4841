using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class XmlGeneratorOptions : StringGeneratorOptions
  {
    public XmlGeneratorOptions()
      : this(null, null)
    {
    }

    public XmlGeneratorOptions(DgColumn column, DgSettings settings)
      : base(null, column)
    {
      if (column != null)
        Assign(column, settings);
    }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }
  }
}
