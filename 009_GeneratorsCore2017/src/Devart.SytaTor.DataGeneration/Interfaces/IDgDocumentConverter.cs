using System.Xml.Linq;

namespace Devart.SytaTor.DataGeneration.Interfaces
{
  public interface IDgDocumentConverter
  {
    bool NeedConvert(XAttribute versionAttribute);

    void Convert(XDocument document);
  }
}
