using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class LoremIpsumGeneratorOptions : StringGeneratorOptions
  {
    protected static int suggestedLengthWhenToBig = 8000;
    protected static int blobMaxLength = 8000;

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
