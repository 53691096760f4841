using System.Globalization;
using System.Xml;

namespace Devart.Shell.Common
{
  public static class XmlHelper
  {
    public static void CheckTag(XmlReader reader, string name, bool endTag)
    {
      XmlNodeType nodeType = endTag ? XmlNodeType.EndElement : XmlNodeType.Element;
      if (reader.NodeType != nodeType || reader.Name != name)
        throw new XmlException(string.Format(CultureInfo.CurrentCulture, "Unexpected tag '{0}', '{1}' expected.", reader.Name, name));
    }
  }
}
