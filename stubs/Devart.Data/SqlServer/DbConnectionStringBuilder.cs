// Stand-in for Devart.Common.DbConnectionStringBuilder of Devart.Data (the maker's dotConnect core): the framework's
// builder with the provider-wide "Initialization Command" keyword.
namespace Devart.Common
{
  public abstract class DbConnectionStringBuilder : System.Data.Common.DbConnectionStringBuilder
  {
    protected string initializationCommandInternal = string.Empty;

    public string InitializationCommand
    {
      get { return initializationCommandInternal; }
      set
      {
        initializationCommandInternal = value ?? string.Empty;
        if (string.IsNullOrEmpty(value))
          base.Remove("Initialization Command");
        else
          base["Initialization Command"] = value;
      }
    }
  }
}
