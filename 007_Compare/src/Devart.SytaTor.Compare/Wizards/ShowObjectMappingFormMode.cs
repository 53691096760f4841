namespace Devart.SytaTor.Compare.Wizards
{
  public enum ShowObjectMappingFormMode
  {
    All,
    ShowAll = All,
    SelectedObject,
    Edit,
    CompatibleObjects,
    AddCustomObject,
    AddCustomQuery,
    Custom_Query_only,
    Unmapped_Custom_Query
  }
}
