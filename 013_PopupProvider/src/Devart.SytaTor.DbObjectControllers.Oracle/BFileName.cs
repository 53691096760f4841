using Devart.Data.Oracle;

namespace Devart.SytaTor.DbObjectControllers.Oracle
{
  public class BFileName
  {
    public BFileName(OracleBFile file)
    {
      DirectoryName = file.DirectoryName;
      FileName = file.FileName;
    }

    public string DirectoryName { get; private set; }

    public string FileName { get; private set; }

    public override string ToString()
    {
      return string.Format("BFILENAME('{0}', '{1}')", DirectoryName.Replace("'", "''"), FileName.Replace("'", "''"));
    }
  }
}
