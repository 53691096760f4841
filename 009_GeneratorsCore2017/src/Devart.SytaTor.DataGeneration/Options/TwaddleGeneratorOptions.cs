using System;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.Options
{
  [Serializable]
  public class TwaddleGeneratorOptions : StringGeneratorOptions
  {
    public TwaddleGeneratorOptions()
      : this(null, null)
    {
    }

    public TwaddleGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
    }

    protected override int SuggestedMaxLength
    {
      get { return 1000; }
    }
  }
}
