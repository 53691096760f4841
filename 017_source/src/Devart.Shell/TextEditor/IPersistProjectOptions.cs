using System.Xml;

namespace Devart.Shell
{
  public interface IPersistProjectOptions
  {
    bool LoadProjectOptions(XmlTextReader reader);

    bool SaveProjectOptions(XmlTextWriter writer);
  }
}
