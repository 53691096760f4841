namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features.MemberList
{
  using Devart.Shell;
  using Devart.SytaTor.SqlComplete.Core.Features.Common;

  public class SqlServerMemberListContextHelper : ContextHelper
  {
    public SqlServerMemberListContextHelper(IIocContainer container, bool isSelectionExists)
      : base(container, SqlCompleteFeature.CodeCompletion)
    {
      IsSelectionExists = isSelectionExists;
    }

    public bool IsSelectionExists { get; }
  }
}
