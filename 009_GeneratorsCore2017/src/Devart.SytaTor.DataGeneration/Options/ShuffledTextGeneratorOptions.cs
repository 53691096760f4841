using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class ShuffledTextGeneratorOptions : StringGeneratorOptions
  {
    public ShuffledTextGeneratorOptions()
      : this(null, null)
    {
    }

    public ShuffledTextGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      Text = "Data generation fills tables with realistic values so that applications can be tested, measured and shown before real data exists.";
    }

    public string Text { get; set; }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }
  }
}
