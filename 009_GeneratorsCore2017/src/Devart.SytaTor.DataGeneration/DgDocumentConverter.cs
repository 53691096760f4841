namespace Devart.SytaTor.DataGeneration
{
  public class DgDocumentConverter
  {
    public DgDocumentConverter(DgRegistrator registrator)
    {
      Registrator = registrator;
    }

    public DgRegistrator Registrator { get; private set; }
  }
}
