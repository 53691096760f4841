namespace Devart.SytaTor.Compare
{
  public class SchemaSynchronizationOptionGroup : DatabaseSynchronizationOptionGroup
  {
    public SchemaSynchronizationOptionGroup()
    {
      AddOption("UseSchemaNamePrefix", true);
    }

    public bool UseSchemaNamePrefix
    {
      get { return GetValue<bool>("UseSchemaNamePrefix"); }
      set { SetValue("UseSchemaNamePrefix", value); }
    }
  }
}
