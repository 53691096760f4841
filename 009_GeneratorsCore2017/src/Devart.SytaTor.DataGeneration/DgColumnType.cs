namespace Devart.SytaTor.DataGeneration
{
  public class DgColumnType
  {
    public string Name { get; set; }

    public int Length { get; set; }

    public int? Precision { get; set; }

    public int? Scale { get; set; }
  }
}
