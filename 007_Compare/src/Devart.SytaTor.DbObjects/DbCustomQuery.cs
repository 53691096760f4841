namespace Devart.SytaTor.DbObjects
{
  public class DbCustomQuery : DbTable
  {
    public string SourceText { get; set; }

    public override string ObjectType
    {
      get { return "CustomQuery"; }
    }
  }
}
