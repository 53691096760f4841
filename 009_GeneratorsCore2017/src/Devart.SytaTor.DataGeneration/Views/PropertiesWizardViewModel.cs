namespace Devart.SytaTor.DataGeneration.Views
{
  public class PropertiesWizardViewModel
  {
    private IDataConnection dataConnection;
    private DgDatabaseName databaseName;

    public IDataConnection DataConnection
    {
      get { return dataConnection; }
      set
      {
        dataConnection = value;
        IsModified = true;
      }
    }

    public DgDatabaseName DatabaseName
    {
      get { return databaseName; }
      set
      {
        databaseName = value;
        IsModified = true;
      }
    }

    public bool IsModified { get; private set; }

    public void ResetModified()
    {
      IsModified = false;
    }
  }
}
