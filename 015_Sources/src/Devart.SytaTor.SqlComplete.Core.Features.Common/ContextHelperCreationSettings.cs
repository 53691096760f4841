namespace Devart.SytaTor.SqlComplete.Core.Features.Common
{
  public class ContextHelperCreationSettings
  {
    public ContextHelperCreationSettings(bool isSelectionExists)
    {
      IsSelectionExists = isSelectionExists;
    }

    public bool IsSelectionExists { get; }
  }
}
