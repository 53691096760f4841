// Stand-in for Devart.Data.Oracle.OracleBFile (dotConnect for Oracle): a BFILE locator, its directory alias and file
// name. PostgreSQL has no BFILE type, so the stand-in's readers never return one.
namespace Devart.Data.Oracle
{
  public class OracleBFile
  {
    public OracleBFile(string directoryName, string fileName)
    {
      DirectoryName = directoryName;
      FileName = fileName;
    }

    public string DirectoryName { get; private set; }

    public string FileName { get; private set; }
  }
}
