namespace Devart.SytaTor
{
  public static partial class CompareSR
  {
    public static string DataSynchronizationOptionDesc_DropKeys
    {
      get { return "Drops the primary keys, indexes and unique constraints before synchronization and recreates them after it."; }
    }

    public static string DataSynchronizationOptionDesc_DisableForeignKeys
    {
      get { return "Disables the foreign keys before synchronization and enables them after it."; }
    }
  }
}
