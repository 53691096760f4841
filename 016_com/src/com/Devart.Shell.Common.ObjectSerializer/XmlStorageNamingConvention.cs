/*
 * Two XML storage naming choices: Attribute, the zero default, or Tag.
 */
namespace Devart.Shell.Common.ObjectSerializer
{
    public enum XmlStorageNamingConvention
    {
        Attribute,
        Tag
    }
}
