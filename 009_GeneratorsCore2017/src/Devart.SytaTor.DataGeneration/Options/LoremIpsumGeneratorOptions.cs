using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class LoremIpsumGeneratorOptions : StringGeneratorOptions
  {
    public LoremIpsumGeneratorOptions()
      : this(null, null)
    {
    }

    public LoremIpsumGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
    }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }
  }
}
