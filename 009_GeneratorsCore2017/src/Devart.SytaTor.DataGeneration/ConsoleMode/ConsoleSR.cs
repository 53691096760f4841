namespace Devart.SytaTor.DataGeneration.ConsoleMode
{
  public static class ConsoleSR
  {
    public static string CommandLineProvider_DataGenerationOperationDescription
    {
      get { return "Populates a database with test data as the data generation project says."; }
    }

    public static string CommandLineOptionProjectFile
    {
      get { return "The data generation project file (*.dgen) to populate the database from."; }
    }

    public static string CommandLineOptionConnection
    {
      get { return "The connection string of the target server; overrides the one saved in the project."; }
    }

    public static string CommandLineOptionDatabase
    {
      get { return "The target database; overrides the one saved in the project."; }
    }

    public static string CommandLineOptionRows
    {
      get { return "The number of rows to generate for each table (1000 by default)."; }
    }

    public static string CommandLineOptionDeleteData
    {
      get { return "Deletes the data of the tables before they are populated."; }
    }

    public static string CommandLineSamples
    {
      get { return "/generatedata /projectfile:\"C:\\Projects\\Shop.dgen\" /connection:\"Host=localhost;User Id=root;Password=root\" /database:shop /rows:500 /deletedata"; }
    }

    public static string CommandLineUnknownSwitch
    {
      get { return "The switch '/{0}' is unknown."; }
    }

    public static string OpeningProject
    {
      get { return "Opening the project {0}"; }
    }

    public static string ProjectFileCannotBeOpened
    {
      get { return "The project file {0} cannot be opened: {1}"; }
    }

    public static string ProjectOfAnotherProvider
    {
      get { return "the project is for another database provider"; }
    }

    public static string TableNotFound
    {
      get { return "The table {0} is not found in the database {1}."; }
    }

    public static string PopulationCompleted
    {
      get { return "The database {0} is populated: {1} rows inserted."; }
    }

    public static string ExitCodeSuccess
    {
      get { return "The database is populated."; }
    }

    public static string ExitCodeProjectFileCorrupted
    {
      get { return "The project file cannot be opened."; }
    }

    public static string ExitCodeServerConnectionFail
    {
      get { return "The connection to the server failed."; }
    }

    public static string ExitCodeNoObject
    {
      get { return "A table of the project is not found in the database."; }
    }

    public static string ExitCodeExecutionError
    {
      get { return "The population failed."; }
    }
  }
}
