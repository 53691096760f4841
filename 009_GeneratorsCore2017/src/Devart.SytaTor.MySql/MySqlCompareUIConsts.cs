using System;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.MySql
{
  public class MySqlCompareUIConsts : CompareUIConsts
  {
    public override string ContextPrefix
    {
      get { return "MySql"; }
    }

    public override Guid ProviderId
    {
      get { return Devart.SytaTor.Constants.MySqlProviderId; }
    }

    public override string CommandGroup
    {
      get { return "MySqlCompare"; }
    }
  }
}
